/*
 * A Bullett that triggers Detonate once, when TTL is 1 or less; the flag stops it repeating.
 */
using UnityEngine;

public class MacierewiczDynamite : Bullett {

	Animator anim;
	bool AnimationLauched = false;

	private void Start () {
		base.Start ();
		anim = this.GetComponent<Animator>();
	}

	private void Update () {
		base.Update ();
	
		if(!AnimationLauched && TTL - 1.0f <= 0){
			anim.SetTrigger("Detonate");
			AnimationLauched = true;
		}
	}
}
