/*
 * Boss that patrols between x = -20 and 20, changing height between -2 and 4 at some turns, and
 * spawns a Moher every three seconds on alternating sides. Once health reaches zero it stops and
 * calls SetExit every frame.
 */
using UnityEngine;

public class Kaczynski : Boss {

	Moher moherPrefarb;
	float countdownToMoherCall;
	int moherDirection = 1;
	float hitTime;

	bool movingUp;
	bool movingDown;

	// Use this for initialization
	void Start () {
		LoadTexture ();
		base.Start ();
		dir = -1;
		InitExit ();
		moherPrefarb = ((GameObject)Resources.Load ("Moher")).GetComponent<Moher> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (health > 0) {
			if (Dead)
			{
				// While Dead, hitTime counts down, and about three seconds later the colliders are
				// re-enabled.
				hitTime -= Time.deltaTime;
				if (hitTime < -3)
				{
					hitTime = 0;
					StartCoroutine(EnableColliders(0));
				}
			}
			countdownToMoherCall -= Time.deltaTime;
			if (countdownToMoherCall < 0)
			{
				// Resetting the countdown to 3 gives one Moher every three seconds, at x = 40,
				// then -40.
				countdownToMoherCall = 3;
				moherDirection *= -1;
				Instantiate(moherPrefarb, new Vector3(40 * moherDirection, -15, transform.position.z), Quaternion.identity);
			}
			if (!movingDown && !movingUp)
			{
				transform.Translate (new Vector2 (dir * Speed * Time.deltaTime, 0));
			}
			else if (movingDown)
			{
				// A vertical move runs at half Speed and replaces horizontal movement until the
				// height bound is passed.
				transform.Translate(Vector2.up * -1 * Speed / 2 * Time.deltaTime);
			}
			else
			{
				transform.Translate(Vector2.up * Speed / 2 * Time.deltaTime);
			}
			if (transform.position.y > 4)
			{
				movingUp = false;
			}
			if (transform.position.y < -2)
			{
				movingDown = false;
			}
			if (transform.position.x > 20 && facingRight)
			{
				Flip ();
				SetNextDirection();
			}
			else if (transform.position.x < -20 && !facingRight)
			{
				Flip();
				SetNextDirection();
			}
		}

		else
		{
			rigidbody2D.velocity = Vector3.zero;
			SetExit();
		}
	}

	void SetNextDirection()
	{
		// At the bottom it always climbs. Otherwise a coin flip either changes level or stays;
		// from the upper level it descends.
		if (transform.position.y <= -2)
		{
			movingUp = true;
		}
		else
		{
			int randomValue = Random.Range(0, 2);
			if (randomValue == 0)
			{
				if (transform.position.y >= 4)
				{
					movingDown = true;
				}
				else
				{
					movingUp = true;
				}
			}
		}
	}
}
