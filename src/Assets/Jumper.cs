/*
 * On any collision or trigger contact, hides the renderer and collider at the end of the frame and
 * restores both two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Jumper : MonoBehaviour {

	public void OnCollisionEnter2D(Collision2D coll)
	{
		StartCoroutine (Disable ());
	}

	void OnTriggerEnter2D(Collider2D other) {
		StartCoroutine (Disable ());
	}

	IEnumerator Disable()
	{
		yield return new WaitForEndOfFrame ();
		collider2D.enabled = false;
		renderer.enabled = false;
		yield return new WaitForSeconds (2.0f);
		Enable ();
	}

	void Enable()
	{
		collider2D.enabled = true;
		renderer.enabled = true;
	}
}
