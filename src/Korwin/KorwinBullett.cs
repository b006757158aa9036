/*
 * Places a bullet beside Korwin based on his grounded, crouch and facing state, moves it sideways
 * each frame, and destroys it off screen, on collision, or on touching SpikesUp.
 */
using UnityEngine;

public class KorwinBullett : Bullett
{

	/// <summary>
	/// Must be assigned before Start runs, because Start reads its position and state.
	/// </summary>
	[HideInInspector]
	public Korwin Korwin;
	
	// Use this for initialization
	void Start ()
	{
		base.Start ();
		Vector3 pos = Korwin.transform.position;
		if (!Korwin.grounded) {
			pos.y += 0.4f;
		} else
			pos.y -= 0.3f;
		if (Input.GetButton ("Crouch"))
			pos.y -= 0.6f;
		
		if (Korwin.facingRight)
			pos.x += 2.6f;
		else
			pos.x -= 2.6f;
		
		transform.position = pos;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = transform.position;
		
		// Time.deltaTime makes the speed 40 units per second times direction, whatever the frame
		// rate.
		pos.x += 40 * direction * Time.deltaTime;
		
		transform.position = pos;
	}
	
	void OnBecameInvisible ()
	{
		Destroy (gameObject);
	}
	
	void OnCollisionEnter2D (Collision2D coll)
	{
		Destroy (gameObject);
	}
	
	void OnTriggerEnter2D (Collider2D coll)
	{
		base.OnTriggerEnter2D (coll);
		if (coll.gameObject.name == "SpikesUp") {
			Destroy (gameObject);
		}
	}
}
