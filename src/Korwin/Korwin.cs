/*
 * Player controller. Each frame it turns input into running, a jump with one extra jump allowed in
 * the air, and either a shot or talk with a nearby talker. Trigger and collision messages route
 * pickups, talkers, teleports, doors and harm. Harm leads to Hit, and Hit at zero health leads to
 * Dead. A hit costs one health and gives two seconds without further hits. A death costs a life,
 * and while lives remain a coroutine returns him to StartPosition after two seconds and resurrects
 * each enemy found. Update only holds him still until something assigns cameraController, and the
 * HUD calls need informationPanel set.
 */
using UnityEngine;
using System.Collections;

public class Korwin : MonoBehaviour {

	public enum DificultyLevel { Easy, Normal, Hard }

	public DificultyLevel Dificulty = DificultyLevel.Normal;

	public int Lives = 10;
	public int Coins;
	public int Health = 5;
	public int maxHealt = 5;
	public float Damage = 1;
	public float Speed = 10;
	public float jumpForce = 800;
	public float musicVolume = 1;
	public float sfxVolume = 1;
	public AudioClip Jump;

	[HideInInspector]
	public int enemyKilled, CoinsCollected, DeadCount, BulletCount, BullettHitted, HeadShotCount;
	[HideInInspector]
	public float LevelTime, TotalTime, maxWidth, minWidth, maxHeight, minHeight;
	[HideInInspector]
	public bool isDead, grounded, facingRight = true, RocketJump, DoubleJumpTaken;
	[HideInInspector]
	public Vector3 StartPosition;
	[HideInInspector]
	public InformationPanel informationPanel;
	[HideInInspector]
	public CameraController cameraController;
	[HideInInspector]
	public GameObject invincibleObj;

	private KorwinBullett bullett;
	private GameObject item;
	private NCP ncp;
	private Teleport teleport;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		// The shot template is loaded once here and cloned on each Fire; the cast fails if no
		// KorwinBullett resource exists.
		bullett = ((GameObject)Resources.Load ("KorwinBullett")).GetComponent<KorwinBullett> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Until a camera controller is assigned he is held still and no input is read.
		if (!cameraController) {
			rigidbody2D.velocity = Vector2.zero;
			return;
		}
		// Escape is read before the dead and pause check, so an open talk can be closed even while
		// time is stopped.
		if (ncp && Input.GetButtonDown ("Escape")) {
			ncp.EscapeDown = true;
			ncp.FireDown = true;
		}
		if (isDead || Time.timeScale == 0) {
			return;
		}
		// Level time only counts while he is alive and the game is not paused.
		LevelTime += Time.deltaTime;

		float move = Input.GetAxis ("Horizontal");
		rigidbody2D.velocity = new Vector2 (move * Speed, rigidbody2D.velocity.y);
		if ((move > 0 && !facingRight) || (move < 0 && facingRight)) {
			Flip ();
		}

		// The ray starts at the bottom of his box and reaches 0.2 down. For a 4-high Korwin at y
		// 2, it runs from 0 to -0.2 and finds a ground whose top is at 0.
		float rayY = transform.position.y - renderer.bounds.size.y / 2;
		RaycastHit2D hit = Physics2D.Raycast (new Vector2 (transform.position.x, rayY), Vector2.up * -1, 0.2f, LayerMask.GetMask ("Collision", "Obstacle"));
		grounded = hit.transform != null;
		if (grounded) {
			DoubleJumpTaken = false;
		}
		// A jump from the ground leaves DoubleJumpTaken false, and a jump in the air sets it true,
		// so one air jump is allowed until he lands again. Vertical speed is zeroed first, so the
		// second jump is as strong as the first.
		if (Input.GetButtonDown ("Jump") && (grounded || !DoubleJumpTaken)) {
			DoubleJumpTaken = !grounded;
			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, 0);
			rigidbody2D.AddForce (Vector2.up * jumpForce);
			cameraController.audio.PlayOneShot (Jump);
		}

		// Near a talker, Fire talks instead of shooting. The first press starts the meeting with
		// the last item picked up, and later presses are passed to the talk.
		if (Input.GetButtonDown ("Fire")) {
			if (ncp) {
				if (!ncp.Active) {
					ncp.EscapeDown = ncp.FireDown = false;
					ncp.Meet (item);
				} else {
					ncp.FireDown = true;
				}
			} else {
				KorwinBullett shot = (KorwinBullett)Instantiate (bullett, transform.position, Quaternion.identity);
				shot.Korwin = this;
				shot.direction = facingRight ? 1 : -1;
				shot.TTL = 2;
				// BulletCount counts shots fired, a basis for accuracy.
				BulletCount++;
			}
		}
		if (teleport && Input.GetAxis ("Vertical") > 0) {
			teleport.tryTeleport (this);
		}

		// Only x is clamped to the level's width; height is left free.
		Vector3 pos = transform.position;
		pos.x = Mathf.Clamp (pos.x, minWidth, maxWidth);
		transform.position = pos;
	}

	void Flip () {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Finding") {
			TakeFinding (other.gameObject);
		} else if (other.tag == "Item") {
			// An item is moved far off rather than destroyed, and is kept so it can be handed to a
			// talker.
			item = other.gameObject;
			item.transform.Translate (new Vector3 (-100, -100, 100));
		}
		NCP talker = other.GetComponent<NCP> ();
		Teleport gate = other.GetComponent<Teleport> ();
		if (talker) {
			ncp = talker;
		}
		if (gate) {
			teleport = gate;
		}
		// Harm runs on trigger contacts as well as on collisions.
		Harm (other.gameObject);
	}

	void OnTriggerExit2D (Collider2D other) {
		// Only leaving the same talker or teleport clears it, so passing out of another one does
		// not drop the current one.
		if (other.GetComponent<NCP> () == ncp) {
			ncp = null;
		}
		if (other.GetComponent<Teleport> () == teleport) {
			teleport = null;
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		Door door = coll.gameObject.GetComponent<Door> ();
		if (door) {
			door.tryOpen (informationPanel);
		}
		Harm (coll.gameObject);
	}

	void TakeFinding (GameObject finding) {
		if (finding.name == "Coin") {
			Coins++;
			CoinsCollected++;
			informationPanel.FindingsCount.text = Coins.ToString ();
		} else if (finding.name == "Live") {
			Lives++;
			informationPanel.LivesCount.text = Lives.ToString ();
		} else if (finding.name == "Health") {
			if (Health < maxHealt) {
				Health++;
			}
			informationPanel.SetHealth (this);
		} else if (finding.name == "Bullett") {
			Damage++;
		}
		Destroy (finding);
	}

	// Coming down onto an enemy is EnemyKiller's stomp, not a hit.
	void Harm (GameObject other) {
		EvilCircle circle = other.GetComponent<EvilCircle> ();
		Enemy enemy = other.GetComponent<Enemy> ();
		if (circle && circle.InstaKill) {
			Dead ();
		} else if (enemy) {
			// He counts as coming from above when not rising and his box bottom is above the
			// enemy's centre. For example, an enemy centred at 1.5 and Korwin's bottom at 1.6 give
			// no hit.
			bool fromAbove = rigidbody2D.velocity.y <= 0 && collider2D.bounds.min.y > other.transform.position.y;
			if (!enemy.Dead && !fromAbove) {
				Hit ();
			}
		} else if (other.tag == "Enemy" || other.tag == "EnemyBullett") {
			Hit ();
		}
	}

	public void Hit () {
		// invincibleObj lives two seconds after a hit, and while it exists further hits are
		// ignored.
		if (isDead || invincibleObj) {
			return;
		}
		Health--;
		informationPanel.SetHealth (this);
		if (Health <= 0) {
			Dead ();
		} else {
			invincibleObj = new GameObject ("Invincible");
			Destroy (invincibleObj, 2);
		}
	}

	public void Dead () {
		// A second call before ResetLevel clears isDead does nothing, so one death costs one life.
		if (isDead) {
			return;
		}
		isDead = true;
		DeadCount++;
		Lives--;
		informationPanel.LivesCount.text = Lives.ToString ();
		rigidbody2D.velocity = Vector2.zero;
		BetwenDeaths quote = FindObjectOfType<BetwenDeaths> ();
		if (quote) {
			quote.SetRandomText ();
			cameraController.StopMovement = true;
			cameraController.transform.position = new Vector3 (quote.transform.position.x, quote.transform.position.y, cameraController.transform.position.z);
		}
		// With lives left he is reset after two seconds; at zero the camera controller is told to
		// continue.
		if (Lives > 0) {
			StartCoroutine (ResetLevel ());
		} else {
			cameraController.Continue = true;
		}
	}

	public IEnumerator ResetLevel () {
		yield return new WaitForSeconds (2);
		transform.position = StartPosition;
		rigidbody2D.velocity = Vector2.zero;
		Health = maxHealt;
		isDead = false;
		informationPanel.SetHealth (this);
		informationPanel.LivesCount.text = Lives.ToString ();
		cameraController.StopMovement = false;
		// Each enemy found is resurrected, so the level restarts with its foes.
		foreach (Enemy enemy in FindObjectsOfType<Enemy> ()) {
			enemy.Resurect ();
		}
	}

	/// <summary>
	/// Only lives, health, coins, total time and isDead are reset. The kill, shot and death
	/// counters and Damage keep their values.
	/// </summary>
	public void SetStartValues () {
		Lives = 10;
		Health = maxHealt;
		Coins = 0;
		TotalTime = 0;
		isDead = false;
	}

	public void Teleport (Vector3 position) {
		transform.position = position;
	}
}
