/*
 * An enemy that walks for StepsBetwenShoot seconds, then throws ShootCounter dynamites one second
 * apart, and repeats. Start may scale ThrowForce by a random 0.5–1.5 factor, loads the dynamite
 * prefab and launches Live after a random delay. Update calls Walk while Live holds walk true.
 */
using UnityEngine;
using System.Collections;

public class Macierewicz : Enemy {

	private MacierewiczDynamite dynamite;
	public Vector2 ThrowForce;
	public bool RandomizeForce;
	public AudioClip ThrowSound;
	public float DynamiteTTL;
	public int ShootCounter;
	public int StepsBetwenShoot;

	private bool walk = false;

	private void Start () {
		if(RandomizeForce)
			ThrowForce = ThrowForce * Random.Range(0.5f,1.5f);

		base.Start();

		dir = -1;
		dynamite = ((GameObject)Resources.Load("MacierewiczDynamite")).GetComponent<MacierewiczDynamite>();		
		StartCoroutine(Live(Random.Range(0,1.0f)));
	}
	
	IEnumerator Live(float delay){

		if(delay > 0)
			yield return new WaitForSeconds(delay);

		walk = true;

		// StepsBetwenShoot is used here as a number of seconds.
		yield return new WaitForSeconds(StepsBetwenShoot);
		
		walk = false;
		
		for(int i = 0; i < ShootCounter; ++i){
			
			if(!Dead && started)
				anim.SetTrigger("Throw");
			
			yield return new WaitForSeconds(0.7f);
			
			Vector2 pos = transform.position;
			float direction = Mathf.Sign(transform.localScale.x) * -1;
					
			// The offset is opposite to direction: a direction of -1 moves the spawn point 0.5
			// units toward positive x.
			pos.x += direction * -0.5f;
			pos.y += 0;
			
			if(!Dead && started){
				
				Bullett bullet = (Bullett)Instantiate(dynamite, pos, Quaternion.identity);				
				
				bullet.rigidbody2D.AddForce(new Vector2(ThrowForce.x * direction, ThrowForce.y));				
				
				// A TTL of 0 or less leaves the prefab's own TTL in place.
				if(DynamiteTTL > 0)
					bullet.TTL = DynamiteTTL;
			}
			
			yield return new WaitForSeconds(0.3f);
		}
		
		StartCoroutine(Live(0.0f));
	}

	private void Update () {
		if(!Dead && started && walk)
			Walk();
	}
}
