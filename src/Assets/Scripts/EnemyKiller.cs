/*
 * Sits on a child of the player and turns a landing on an enemy into a stomp. Ordinary enemies die
 * through JumpHit and the player bounces, and objects named "Jumper" also give a bounce. Bosses
 * and trigger colliders never start a stomp.
 */
using UnityEngine;
using System.Collections;

public class EnemyKiller : MonoBehaviour {


	private Korwin korwin;

	// Use this for initialization
	void Start () {
		korwin = transform.parent.gameObject.GetComponent<Korwin>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (korwin) {
			if (other.gameObject.tag == "Enemy" || other.gameObject.name == "Jumper") { 
				if (!korwin.isDead) {
					if (korwin.rigidbody2D.velocity.y <= 0 && !other.isTrigger) {
						Enemy enemy = other.gameObject.GetComponent<Enemy>(); 
						Boss boss = other.gameObject.GetComponent<Boss>(); 
						if ((enemy != null && boss == null) || other.gameObject.name == "Jumper") {
							if (enemy) {
								enemy.JumpHit (); 
							}
							// Zeroing vertical velocity after AddForce makes the bounce height
							// independent of fall speed. RocketJump blocks a second bounce for 0.4
							// s.
							if (!korwin.RocketJump) {
								korwin.rigidbody2D.AddForce (Vector2.up * korwin.jumpForce); 
								korwin.rigidbody2D.velocity = new Vector2 (korwin.rigidbody2D.velocity.x, 0); 
								korwin.cameraController.audio.PlayOneShot (korwin.Jump);
								korwin.DoubleJumpTaken = true;
							}
							StartCoroutine (DisableRocketJump ());
						}
					}
				}
			}
		}
	}

	IEnumerator DisableRocketJump() {
		korwin.RocketJump = true;
		yield return new WaitForSeconds (0.4f);
		korwin.RocketJump = false;
	}
}
