/*
 * Shielded running enemy that starts heading toward Korwin. A bullet whose direction differs from
 * its facing is destroyed on the shield, and any other bullet hits it. When grounded, bumping into
 * anything that is not Korwin, a bullet or tagged Collision turns it around.
 */
using UnityEngine;

public class Kiszczak : EnemyRun {
	public AudioClip ShieldHit;

	// Use this for initialization
	void Start () {
		base.Start ();
		SetDirectionTorwardKorwin ();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
	
	public void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "Bullett") {
			var bullett = coll.gameObject.GetComponent<Bullett>();
			
			if (bullett.direction != dir)
			{
				Destroy(coll.gameObject);
				cameraController.audio.PlayOneShot(ShieldHit);
			}
			else
			{
				BullettHit(coll.gameObject);
			}
		} else if (coll.gameObject.tag != "Korwin" && coll.gameObject.tag != "Bullett" && coll.gameObject.tag != "Collision" && Grounded) {
			Flip();
		}
	}
}
