/*
 * An enemy that, outside the VictoryScreen scene, loops forever: it faces the player, waits
 * JumpFrequency, plays the jump animation and sound, waits 0.5 s, then pushes upward with force
 * 500. Each instance scales its frequency by a random 0.7 to 1.5, so the default 7 s becomes 4.9
 * to 10.5 s.
 */
using UnityEngine;
using System.Collections;

public class Boni : Enemy {

	public AudioClip JumpSound;
	public float JumpFrequency = 7f;

	private float jumpForce = 500f; 


	void Start()
	{
		base.Start ();

		JumpFrequency *= Random.Range(0.7f, 1.5f);

		if(Application.loadedLevelName != "VictoryScreen")
		{
			StartCoroutine(Jump());
		}
	}
	
	IEnumerator Jump()
	{
		if(!Dead && started)
		{
			SetDirectionTorwardKorwin();
		}
		
		yield return new WaitForSeconds(JumpFrequency);

		if(!Dead && started)
		{
			anim.SetTrigger ("Jump");
			if(cameraController)
			{
				cameraController.audio.PlayOneShot(JumpSound);
			}
		}
		
		yield return new WaitForSeconds(0.5f);
		
		if(!Dead && started)
		{
			rigidbody2D.AddForce(new Vector2(0, jumpForce));
		}
		
		StartCoroutine(Jump());
	}
}
