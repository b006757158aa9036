/*
 * Grenade with a 6 s lifetime, set before the base setup runs. It spins and drifts along direction
 * for its first second, moves to the Collision layer after 1.5 s and explodes 5 s after spawning.
 * It also explodes when it touches Korwin, by contact or by trigger, and is then destroyed a
 * second later. Once it explodes, its circle collider radius grows by 3 units a second.
 */
using System.Collections;
using UnityEngine;

public class TuskGrenade : Bullett
{
	private bool rotate = true;
	private bool growing = false;
	private Animator anim;
	private CircleCollider2D circle;
	
	void Start() {
		TTL = 6.0f;
		anim = GetComponent<Animator>();
		base.Start();
		circle = GetComponent<CircleCollider2D>();
		StartCoroutine(Live());
		StartCoroutine(ChangeLayer());
		// This check comes after Tusk has set direction on the new instance, so only a zero value
		// is replaced; at zero the drift would not move the grenade.
		if(direction == 0) direction = 1;
	}
	
	IEnumerator ChangeLayer() {
		yield return new WaitForSeconds(1.5f);
		this.gameObject.layer = LayerMask.NameToLayer("Collision");
	}
	
	IEnumerator Live() {
		yield return new WaitForSeconds(1);
		rotate = false;
		yield return new WaitForSeconds(4);
		growing = true;
		anim.SetTrigger("Explode");
	}
	
	
	void Update () {
		if(rotate) {
			this.transform.Rotate(Vector3.forward * Time.deltaTime * 44);
			this.transform.Translate(Vector2.right * Time.deltaTime * direction);
		}
		if(growing) {
			circle.radius += Time.deltaTime * 3;			
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.tag == "Korwin") {
			anim.SetTrigger("Explode");
			growing = true;
			Destroy(this.gameObject, 1f);
		}
	}
	
	public override void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Korwin") {
			anim.SetTrigger("Explode");
			growing = true;
			Destroy(this.gameObject, 1f); 
		}
	}
	

}
