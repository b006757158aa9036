/*
 * A platform with two modes, chosen by ShowTime and HideTime. When both are nonzero, it waits
 * InitDelay, then repeatedly shows for ShowTime units and hides for HideTime units, all scaled by
 * multiply. When both are zero, a touch from the player shakes it, drops it, and puts it back five
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class CollapsePlatform : MonoBehaviour {

	private Animator anim;
	private Vector2 startPosition;
	private SpriteRenderer sprite;
	
	public float InitDelay;
	public float Delay;
	public float multiply = 1;
	private BoxCollider2D[] bcList;
	
	public float ShowTime;
	public float HideTime;
	
	private float delay;
	
	// Use this for initialization
	void Start () {
		bcList = GetComponents<BoxCollider2D>();
		sprite = GetComponent<SpriteRenderer>();
		startPosition = transform.position;
		delay = Delay;
		anim = GetComponent<Animator>();
		
		// Only the main collider is switched off here; ShowHide later toggles every BoxCollider2D.
		if (HideTime!=0 && ShowTime!=0){
			collider2D.enabled = false;
			sprite.enabled = false;
		
			StartCoroutine(DelayStart());
		}
	}
	
	private IEnumerator DelayStart(){
		yield return new WaitForSeconds(InitDelay*multiply);
		StartCoroutine(ShowHide());
	}
	
	private IEnumerator ShowHide(){
		foreach (BoxCollider2D bc in bcList){
			bc.enabled = true;
		}
		sprite.enabled = true;
		// delay starts as a copy of Delay and lengthens only the first visible phase, then is
		// zeroed for later cycles.
		if (delay!=0){
			yield return new WaitForSeconds(delay*multiply);
			delay = 0;
		}
		// Counts whole steps: a ShowTime of 2.5 runs 3 iterations, which is 3 × multiply seconds
		// visible.
		for (int i=0;i<ShowTime;i++){
			yield return new WaitForSeconds(1*multiply);
		}
		foreach (BoxCollider2D bc in bcList){
			bc.enabled = false;
		}
		sprite.enabled = false;
		for (int i=0;i<HideTime;i++){
			yield return new WaitForSeconds(1*multiply);
		}
		
		// Repeats by starting a new coroutine instead of looping inside this one.
		StartCoroutine(ShowHide());
	}
	
	
	
	private IEnumerator Fall(){
		// One second after the "Shake" trigger, the body becomes non-kinematic so it falls, and
		// the collider is disabled.
		anim.SetTrigger("Shake");
		yield return new WaitForSeconds(1);
		rigidbody2D.isKinematic = false;
		collider2D.enabled = false;
		
		yield return new WaitForSeconds(5);
		
		transform.position = startPosition;
		rigidbody2D.isKinematic = true;
		collider2D.enabled = true;
	}
	
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "Korwin"){
			// Touches trigger a fall only in collapse mode; blinking platforms ignore them.
			if (HideTime==0 && ShowTime == 0){
				StartCoroutine(Fall());
			}
		}
		
	}
	
}
