/*
 * Boss driven by a chain of coroutines. Begin walks it in briefly. Live then fires ShootCounter
 * bullets, TimeBetwenShoot apart, and picks the next phase, CallZomo or Charge, each of which
 * starts Live again. These coroutines set the walk flag that Update reads to move the boss.
 * Resurect replaces it with a fresh prefab instance at its start position and removes every
 * Kiszczak.
 */
using UnityEngine;
using System.Collections;

public class Jaruzelski : Boss {

	public AudioClip ShootSound;
	public AudioClip CallZomoSound;

	public JaruzelskiBullett bullett;
	public float BullettTTL;
	public float BullettSpeed;
	public int ShootCounter;
	public int ShootingAnimationTime;
	public bool walk;
	public float TimeBetwenShoot;

	GameObject jaruzelskiPrefab;
	
	int kiszczakDir = 1;
	Kiszczak kiszczakObj;
	
	GameObject kiszczakPrefab;

	public int KiszczaksKilled;

	// Use this for initialization
	void Start () {
		LoadTexture ();
		// Speed is saved before base.Start and written back after it, so anything base.Start
		// assigns to it is discarded.
		var speed = Speed;
		InitExit ();
		base.Start ();
		Speed = speed;
		bullett = ((GameObject)Resources.Load ("JaruzelskiBullet")).GetComponent<JaruzelskiBullett> ();
		kiszczakPrefab = (GameObject)Resources.Load ("Enemy/Kiszczak");
		jaruzelskiPrefab = (GameObject)Resources.Load ("Enemy/Jaruzelski");
		dir = -1;
		ShootingAnimationTime = 0;
		walk = false;
		// With Speed zero the coroutine chain never starts and the boss stays idle.
		if (speed != 0) {
			StartCoroutine (Begin (3.0f));
		}
		KiszczaksKilled = korwin.enemyKilled;
	}

	IEnumerator Begin(float delay)
	{
		transform.position = new Vector2 (40, 8.6f);
		yield return new WaitForSeconds (delay);
		walk = true;
		anim.SetBool ("Walk", true);
		yield return new WaitForSeconds (0.5f);
		anim.SetBool ("Walk", false);
		walk = false;
		StartCoroutine (Live ());
	}

	IEnumerator Live()
	{
		int counter = 0;
		while (counter < ShootCounter)
		{
			yield return new WaitForSeconds(TimeBetwenShoot);
			Shoot (bullett, 1.3f, 0, BullettTTL, BullettSpeed);
			anim.SetTrigger("Shoot");
			cameraController.audio.PlayOneShot (ShootSound);
			counter ++;
		}
		// A Kiszczak that is still alive but off-screen is removed before the next phase.
		if (kiszczakObj != null && !kiszczakObj.Dead && !kiszczakObj.renderer.isVisible) {
			Destroy(kiszczakObj.gameObject);
		}
		// The boss charges only when more than one enemy has died since the last charge. For
		// example, KiszczaksKilled 3 with enemyKilled 5 charges, while enemyKilled 4 calls another
		// Kiszczak.
		if (KiszczaksKilled + 1 < korwin.enemyKilled)
		{
			KiszczaksKilled = korwin.enemyKilled;
			StartCoroutine (Charge());
		}
		else
		{
			StartCoroutine (CallZomo());
		}
	}

	IEnumerator CallZomo()
	{
		anim.SetTrigger ("CallZomo");
		yield return new WaitForSeconds (1.0f);
		cameraController.audio.PlayOneShot (CallZomoSound);
		if (! korwin.isDead) {
			// Spawns alternate sides: x = 40, then -40, then 40 again.
			kiszczakObj = ((GameObject)Instantiate(kiszczakPrefab, new Vector3(40 * kiszczakDir, -8, 0), Quaternion.identity)).GetComponent<Kiszczak>();
			kiszczakDir *= -1;
			kiszczakObj.AllowFall = true;
			kiszczakObj.started = true;		
		}
		StartCoroutine (Live ());
	}

	IEnumerator Charge()
	{
		yield return new WaitForSeconds (1.0f);
		walk = true;
		Flip ();
		anim.SetBool ("Walk", true);
		yield return new WaitForSeconds (1.0f);
		if (!Dead)
		{
			Flip ();
			// After turning back, the boss jumps to x = -40*dir on the lower level at y = -8, and
			// 5 s later to the upper level at y = 8.6.
			transform.position = new Vector2(-40 * dir, -8);
		}
		yield return new WaitForSeconds (5.0f);
		if (!Dead)
		{
			Flip ();
			transform.position = new Vector2(-40 * dir, 8.6f);
		}
		yield return new WaitForSeconds (0.5f);
		if (!Dead)
		{
			anim.SetBool ("Walk", false);
			walk = false;
			StartCoroutine (Live ());
		}
		else
		{
			// A dead boss ends the chain here and calls SetExit instead of starting Live again.
			SetExit();
		}
	}

	// Update is called once per frame
	void Update () {
		if (walk && !Dead) {
			Walk();
		}
	}

	public override void Resurect ()
	{
		Instantiate (jaruzelskiPrefab, startPosition, Quaternion.identity);
		Destroy (gameObject);

		Kiszczak[] kill = FindObjectsOfType<Kiszczak>();
		foreach (var item in kill)
		{
			Destroy(item.gameObject);
		}
	}
}
