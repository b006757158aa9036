/*
 * Car that drives along x between -50 and 50, reversing and mirroring at each bound, and stops
 * moving while the camera's korwin is dead. While that korwin's invincibleObj is set, its own
 * collider and the object named Collision are turned off, and they come back on when it clears.
 * Stop freezes the car and turns both colliders off. Resurect moves it back to its start and
 * leaves the colliders for Update to re-enable.
 */
using UnityEngine;

public class TVNCar : MonoBehaviour
{
	private CameraController cam;
	private Vector3 startPosition;
	private Animator anim;
	private float speed = -15;
	private BoxCollider2D collisionCollider;
	private BoxCollider2D stanadardCollider;
	private bool stop = false;
	
	public void Resurect() {
		this.transform.position = startPosition;
		anim.SetTrigger("Drive");
		stop = false;
	}
	
	void Start() {
		anim = GetComponent<Animator>();
		startPosition = this.transform.position;
		collisionCollider = GameObject.Find("Collision").GetComponent<BoxCollider2D>();
		stanadardCollider = GetComponent<BoxCollider2D>();
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
	}
	
	public void Stop() {
		anim.SetTrigger("Stop");
		stanadardCollider.enabled = false;
		collisionCollider.enabled = false;
		stop = true;
	}
	
	void Update() {
		if(!stop) {
			if(cam.korwin.invincibleObj && collisionCollider.enabled) {
				collisionCollider.enabled = stanadardCollider.enabled = false;
			
			} else if(!collisionCollider.enabled && cam.korwin.invincibleObj == null) {
				collisionCollider.enabled = stanadardCollider.enabled = true;
			}
		
			if(this.transform.position.x < -50){
				Flip();
			} else if (this.transform.position.x > 50){
				Flip();
			}
		
			if(!cam.korwin.isDead) {
				this.gameObject.transform.Translate(Vector2.right * speed * Time.deltaTime);
			}
		}
	}
	
	private void Flip(){
		speed *= -1;
		
		Vector3 theScale = this.transform.localScale;
		theScale.x *= -1;
		this.transform.localScale = theScale;
		
		Vector2 newPos = this.transform.position;
		// Example: at speed -15 the car passes x -50, so Flip sets speed to 15 and sign 1 puts x
		// at -50, and it then drives right until x exceeds 50.
		newPos.x = 50f * Mathf.Sign(speed) * -1;
		this.transform.position = newPos;
	}
}
