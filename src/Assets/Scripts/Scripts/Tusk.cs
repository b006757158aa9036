/*
 * Boss that, on a 2.5 s cycle, turns toward korwin and plays a throw animation and sound, then
 * half a second later throws a grenade and sometimes laughs. Its death stops the TVN Car and opens
 * the exit, and Resurect also resets the car.
 */
using System;
using System.Collections;
using UnityEngine;

public class Tusk : Boss
{
	private TVNCar tvnCar;
	public AudioClip Laugh;
	private float timeBetweenThrows = 2; 
	private float forceX;
	private TuskGrenade grenade;
	public AudioClip throwGrenade;

	void Start () {
		LoadTexture();
		base.Start();
		InitExit();
		GameObject obj = GameObject.Find("TVN Car");
		if(obj) { tvnCar = obj.GetComponent<TVNCar>(); }
		grenade = ((GameObject) Resources.Load("TuskGrenade")).GetComponent<TuskGrenade>();
		StartCoroutine(Live());
	}
	
	/// <summary>
	/// The next cycle is started only if the boss is still alive after the 0.5 s wait, so the throw
	/// loop ends once Dead is set.
	/// </summary>
	IEnumerator Live() {
		yield return new WaitForSeconds(timeBetweenThrows);
		if(!Dead) {
			this.SetDirectionTorwardKorwin();
			anim.SetTrigger("Throw");
			if(cameraController) cameraController.audio.PlayOneShot(throwGrenade);
		}
		yield return new WaitForSeconds(0.5f);
		if(!Dead) {
			// Integer Range excludes 10, so the values 0 to 9 give a 3 in 10 chance of the laugh.
			int random = UnityEngine.Random.Range(0, 10);
			if(random < 3 && cameraController) cameraController.audio.PlayOneShot(Laugh);
			ThrowGrenade();
			StartCoroutine(Live());
		}	
	}
	
	private void ThrowGrenade() {
		if(!Dead && !korwin.isDead) {
			Vector2 position = this.transform.position;
			int dir = 1;
			if(!facingRight) dir = -1;
			// The grenade spawns 2.1 units ahead of the boss, on the side it faces.
			position.x += 2.1f * dir;
			Quaternion rotation = this.transform.rotation;
			TuskGrenade newBullett = (TuskGrenade)Instantiate(grenade, position, rotation);
			newBullett.direction = dir;
			// Example: korwin 4 units to the right gives forceX 100, and korwin to the left gives
			// a negative force that pushes the grenade left.
			forceX = (korwin.transform.position.x - this.transform.position.x) * 25;
			newBullett.rigidbody2D.AddForce(Vector2.right * forceX);
		}
	}
	
	public override void BullettHit(GameObject bullett) {
		base.BullettHit(bullett);
		if(Dead){
			tvnCar.Stop();
			SetExit();
		}
	}
	
	public override void Resurect() {
		base.Resurect();
		tvnCar.Resurect();
	}
}
