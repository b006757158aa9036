/*
 * Enemy that hops in repeating one-second cycles; the Live coroutine switches the walk flag that
 * Update reads to move it.
 */
using UnityEngine;
using System.Collections;

public class Grodzkie : Enemy {

	public AudioClip Jump;

	bool walkLauched { get; set; }
	bool walkEndLauched { get; set; }

	bool walk;

	// Use this for initialization
	void Start () {
		base.Start ();
		dir = -1;
		// A random start delay of 0–1 s keeps several instances from hopping in step.
		StartCoroutine (Live (Random.Range(0f, 1f)));
	}

	IEnumerator Live(float delay)
	{
		if (delay != 0) {
			yield return new WaitForSeconds(delay);
		}
		if (!Dead && started) {
			anim.SetTrigger ("Walk");
		}
		// Each cycle is a 0.25 s wind-up, 0.5 s of movement and a 0.25 s rest, then it restarts
		// with no delay.
		yield return new WaitForSeconds (0.25f);
		if (renderer.isVisible && !Dead && cameraController) {
			cameraController.audio.PlayOneShot (Jump);
		}
		walk = true; 
		yield return new WaitForSeconds (0.5f);
		walk = false; 
		yield return new WaitForSeconds (0.25f);
		StartCoroutine (Live (0));
	}

	// Update is called once per frame
	void Update () {
		if (!Dead && started && walk) {
			Walk();
		}
	}
}
