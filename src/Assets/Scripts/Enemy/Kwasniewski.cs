/*
 * An enemy that repeats a walk-then-throw cycle. Start loads the bottle prefab and launches Live
 * after a random delay. Live triggers animations and sets the walk flag, which Update reads to
 * call Walk, then calls Fire to spawn bottles. Live restarts itself at the end of each cycle, and
 * the Dead and started checks gate every action.
 */
using UnityEngine;
using System.Collections;

public class Kwasniewski : Enemy {

	public Vector2 ThrowForce = new Vector2(200.0f,200.0f);
	private KwasniewskiBottle bottle;
	public float TimeBetweenSteps = 0.5f;
	public float BottleTTL;
	public int ShootCounter;
	public int StepsBetwenShoot;
	public bool ShootTorward = false;
	public AudioClip ThrowSound;
	public float minX;
	public float maxX;

	private bool walk = false;

	private void Start () {
		bottle = ((GameObject)Resources.Load("KwasniewskiBottle")).GetComponent<KwasniewskiBottle>();
		dir = -1;

		base.Start ();

		// No cycle runs in the scene named VictoryScreen, so the enemy stands still there.
		if(Application.loadedLevelName != "VictoryScreen")
			StartCoroutine(Live(Random.Range(0,1.0f)));
	}

	IEnumerator Live(float delay){

		// The random delay is in [0,1) and staggers enemies spawned together; a delay of 0 skips
		// the wait.
		if(delay > 0)
			yield return new WaitForSeconds(delay);

		yield return new WaitForSeconds(TimeBetweenSteps);
		
		// Each step triggers the walk animation, waits 0.5 s, then moves for 0.35 s, so
		// StepsBetwenShoot of 3 walks for 2.55 s.
		for(int i = 0; i < StepsBetwenShoot; ++i){			
			if(!Dead && started)
				anim.SetTrigger("WalkStart");

			yield return new WaitForSeconds(0.5f);

			walk = true;

			yield return new WaitForSeconds(0.35f);
			
			walk = false;
		}

		// Each throw takes 1 s, with the bottle spawned 0.5 s after the trigger; the enemy turns
		// toward the target only when Speed is nonzero.
		for(int i = 0; i < ShootCounter; ++i){		
			if(!Dead && started){
				anim.SetTrigger("Throw");

				if(Speed != 0)
					SetDirectionTorwardKorwin();
			}

			yield return new WaitForSeconds(0.5f);

			walk = true;

			if(!Dead && started)
				Fire();
			
			yield return new WaitForSeconds(0.5f);
			
			walk = false;
		}

		StartCoroutine(Live(0.0f));
	}

	void Fire(){
		// A positive scale.x gives direction -1, so the throw goes toward negative x.
		float direction = Mathf.Sign(transform.localScale.x) * -1;

		if(!ShootTorward){

			Vector2 pos = transform.position;
			pos.x += direction * 1.7f;

			Bullett bullet = (Bullett)Instantiate(bottle, pos, Quaternion.identity);
			bullet.TTL = BottleTTL;
			bullet.transform.localScale = transform.localScale / 5;
			// Only x gets the facing sign, so the default force of (200,200) lobs forward and
			// upward.
			bullet.rigidbody2D.AddForce(new Vector2(ThrowForce.x * direction, ThrowForce.y));

		}else{

			// The spawn offset scales with |scale.x|/5, so a scale of 5 puts it 1.7 units ahead;
			// gravity is then disabled.
			Bullett bullet = Shoot(bottle, direction * 1.7f * Mathf.Abs(transform.localScale.x / 5), 0, BottleTTL, 20);

			bullet.transform.localScale = transform.localScale / 5;
			bullet.TorwardTarget = true;
			bullet.rigidbody2D.gravityScale = 0;
		}
	}

	private void Update () {
		if(!Dead && started && walk)
			Walk();
	}
}
