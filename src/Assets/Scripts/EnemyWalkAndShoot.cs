/*
 * Runs an enemy on a repeating cycle. Live first spends TimeBetwenShoot one-second steps, each
 * starting a short walk window and the walk animation. It then fires ShootCounter bullets one per
 * second and restarts itself after a random 0–1 s initial stagger. Update walks only while
 * SetWalkBool holds `walk` true.
 */
using UnityEngine;
using System.Collections;

public class EnemyWalkAndShoot : Enemy {
	
	public float TimeBetwenShoot = 3;
	public float ShootDelay = 1;
	public float BullettTTL = 6;
	public float BullettSpeed = 6;

	protected Bullett bullett;
	protected float ShootingAnimationTime;

	public AudioClip ShootSound;
	
	protected Vector2 delta;
	protected bool walk = false;
	public int ShootCounter = 0;
	protected int FixForRurkowiec = 1;
	protected float StartWalk = 0.2f;
	protected float EndWalk = 0.2f;
	public bool BulletTargetTorward = false;

	// Use this for initialization
	public void Start () {
		base.Start ();
		dir = -1;
		StartCoroutine (Live (Random.Range (0, 1f)));
	}

	/// <summary>
	/// With the default StartWalk and EndWalk of 0.2, the enemy walks from 0.2 s to 0.8 s of each
	/// one-second step.
	/// </summary>
	IEnumerator SetWalkBool() {
		yield return new WaitForSeconds (StartWalk);
		if (Speed != 0) {
			walk = true;
		}
		yield return new WaitForSeconds (1f-StartWalk-EndWalk);
		if (StartWalk != 0 || EndWalk != 0) {
			walk = false;
		}
	}

	IEnumerator Live(float delay) {
		if (delay != 0) {
			yield return new WaitForSeconds (delay);
		}

		// Compares an int to a float: TimeBetwenShoot 3 gives steps 0, 1 and 2, and so does 2.5.
		for (int i=0; i<TimeBetwenShoot;i++) { 
			if (!Dead && boxCollider.enabled && started) {
				StartCoroutine (SetWalkBool ());
				anim.SetTrigger ("Walk");
			}
			yield return new WaitForSeconds (1);
		}
		if (Speed == 0 && !Dead) {
			SetDirectionTorwardKorwin();
		}
		for (int i=0; i< ShootCounter; i++) { 
			walk = false;
			if (!Dead && boxCollider.enabled && started) {
				anim.SetTrigger ("Shoot");
				if (cameraController) {
					cameraController.audio.PlayOneShot (ShootSound);
				}
				yield return new WaitForSeconds (ShootingAnimationTime);
				if (!Dead && boxCollider.enabled && started) {
					Bullett bul = Shoot (bullett, transform.localScale.x * delta.x * dir * FixForRurkowiec, delta.y, BullettTTL, BullettSpeed * FixForRurkowiec);
					bul.transform.localScale = transform.localScale;
					anim.SetTrigger ("Idle");
					yield return new WaitForSeconds (1 - ShootingAnimationTime);
				}

			}
		}
		StartCoroutine (Live (0));
	}
			
	// Update is called once per frame
	public void Update () {
		if (boxCollider.enabled && started){ 
			if(walk){
				Walk();
			}
		}
	}
}
