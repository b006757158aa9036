/*
 * A multi-hit enemy that draws a health bar at the top of the screen and loses one health per jump
 * hit, with a short period when it cannot be hit. It can also move the level exit to x 100 and
 * later bring it to the camera. LoadTexture must run before OnGUI draws, and InitExit before
 * SetExit, which uses exit.
 */
using System.Collections;
using UnityEngine;

public class Boss : Enemy {
	private Texture healthBar;
	protected Exit exit;

	// Use this for initialization
	void Start () {
		base.Start();
	}

	public  void LoadTexture()
	{
		healthBar = Resources.Load("HealthBar") as Texture2D;
	}
	
	void OnGUI()
	{
        if (Application.loadedLevelName != "Credits")
        {
            // health over BaseHealth scales the bar's width; for example, 3 of 10 health gives a
            // bar 0.099 of the screen width.
            var healthFraction = this.health / BaseHealth;
            if (this.health > 0.0f && BaseHealth > 0.0f)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.03f, Screen.width * 0.33f * healthFraction, Screen.height * 0.05f), healthBar);
            }
        }
	}

	public void InitExit()
	{
		GameObject g = GameObject.Find("Exit");
		if(g)
		{
			exit = g.GetComponent<Exit>();
			exit.transform.position = new Vector3(100f, exit.transform.position.y, exit.transform.position.z);
		}
	}

	public void SetExit()
	{
		exit.collider2D.enabled = false;
		exit.transform.position  = new Vector3(cameraController.transform.position.x, exit.transform.position.y, exit.transform.position.z);
		// The exit appears at the camera's x, but its collider stays off for 2 s.
		StartCoroutine(EnableColider(exit));
	}

	private IEnumerator EnableColider(Exit exit)
	{
		yield return new WaitForSeconds(2f);
		exit.collider2D.enabled = true;
	}

	public override void JumpHit()
	{
		if(JumpHitSound != null)
		{
			cameraController.audio.PlayOneShot(JumpHitSound);
		}
		health--;
		DisableColliders();

		// Health is decremented before this check, so the boss dies on the hit that brings it
		// below 1.
		if(health < 1)
		{
			anim.SetBool("DeadJump", true);
			korwin.enemyKilled++;
			anim.SetBool("Resurect", false);

			Dead = true;
		}
		else
		{
			// Colliders return after 1.2 s only if the boss survives.
			StartCoroutine(EnableColliders(1.2f));
		}
		
		Instantiate(Resources.Load("Puff"), transform.position, Quaternion.identity);
	}
}
