/*
 * Drives a basic enemy. It patrols and turns at ledges, fires bullets at the player, and takes
 * bullet, head-shot and stomp hits. When killed it can later be resurrected at its start position.
 * Start finds the camera controller and the player, loading the player prefab if nothing is tagged
 * "Korwin". It then picks the solid box collider, adds a head trigger for most types, and at frame
 * end scales Speed and health by difficulty. `dir` starts at 0, so Walk moves nothing until a
 * subclass sets it to 1 or -1.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody2D))]
public class Enemy : MonoBehaviour {

	/// <summary>
	/// Health after difficulty scaling; Resurect restores health to this value.
	/// </summary>
	protected float BaseHealth;

	[HideInInspector]
	public bool started = false;
	private void OnBecameVisible() {
		started = true;
		SetDirectionTorwardKorwin ();
	}

	[HideInInspector]
	public Korwin korwin;
	[HideInInspector]
	public Animator anim;
	public AudioClip JumpHitSound;
	private AudioClip HeadShot;
	public float Speed = 6;
	public float health = 5;
	public bool AllowFall = false;

	[HideInInspector]
	public BoxCollider2D boxCollider;
	[HideInInspector]
	public BoxCollider2D boxColliderTrigger;
	protected Rigidbody2D rigidBody;

	[HideInInspector]
	public CameraController cameraController;

	[HideInInspector]
	public bool facingRight = false; 



	[HideInInspector]
	public Vector3 startPosition;

	protected int dir;
	[HideInInspector]
	public bool Grounded = false;

	[HideInInspector]
	public bool TrulyKilled = false;

	public bool Dead = false;


	public void Walk() {
		if (!Dead) {
			Grounded = false;
			if (AllowFall) {
				transform.Translate(new Vector3(dir * Speed * Time.deltaTime, 0, 0));
			} else if (Speed != 0) {
				// The probe starts at the bottom corner on the walking side. A sprite 2 wide and 4
				// tall at (10, 5) walking left probes from (9, 3), casting 1 unit down against the
				// Collision and Obstacle layers.
				float rayX = transform.position.x + renderer.bounds.size.x / 2 * dir;
				float rayY = transform.position.y + renderer.bounds.size.y / 2 * -1;
				Ray ray = new Ray(new Vector2(rayX, rayY), Vector2.up * -1);
				Debug.DrawRay(ray.origin, ray.direction);
				RaycastHit2D hit = Physics2D.Raycast(new Vector2(rayX, rayY), Vector2.up * -1, 1, LayerMask.GetMask("Collision", "Obstacle"));
				// No ground within 1 unit means a ledge ahead, so the enemy turns instead of
				// stepping this frame.
				if (hit.transform == null) {
					Flip ();
				} else {
					if (hit.transform.tag == "Collision" || hit.transform.tag == "Obstacle") {
						Grounded = true;
					}
					transform.Translate(new Vector3(dir * Speed * Time.deltaTime, 0, 0));
				}
			}
		}
	}

	/// <summary>
	/// The bullet appears on the side opposite the sign of the x scale. With scale.x 2 and
	/// distanceX 1.5 the side is -1, so it spawns 1.5 units left. Its Target is fixed at the
	/// player's position when fired.
	/// </summary>
	protected Bullett Shoot(Bullett bulett,float distanceX,float distanceY,float TTL,float Speed){
		Vector2 pos = transform.position;
		float side = Mathf.Sign(gameObject.transform.localScale.x) * -1;
		pos.x += side * distanceX;
		pos.y += distanceY;
		Bullett buletObj = (Instantiate(bulett,pos, Quaternion.identity)) as Bullett;		
		buletObj.TTL = TTL;
		buletObj.Speed = Speed;
		buletObj.direction = side;
		buletObj.Target = korwin.transform.position; 
		return buletObj;
	}
	protected bool SetDirectionTorwardKorwin(){
		if (korwin) {
			if (korwin.transform.position.x > transform.position.x && !facingRight) {
				Flip ();
				return true;
			} else if (korwin.transform.position.x < transform.position.x && facingRight) {
				Flip ();
				return true;
			}
		}
		return false;
	}
	// Use this for initialization
	public void Start () {



		AudioClip[] Audios = Resources.LoadAll<AudioClip>("Audio");

		HeadShot = Audios[0];


		startPosition = transform.position;
		cameraController = GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<CameraController>();

		if (GameObject.FindGameObjectsWithTag("Korwin").Length == 0) { 
			Instantiate(Resources.Load("Korwin"));
		}

		korwin = GameObject.FindGameObjectWithTag ("Korwin").GetComponent<Korwin> ();



		anim = GetComponent<Animator>();

		BoxCollider2D[] Colliders = GetComponents<BoxCollider2D>();

		foreach (BoxCollider2D col in Colliders) {
			if (!col.isTrigger) { 
				boxCollider = col;
			}
		}



		// The four listed types get no head trigger. For the rest it is 3 units wider and a third
		// as tall, raised to cover the top third: size (2, 3) at centre (0, 0) gives (5, 1) at (0,
		// 1), spanning y 0.5 to 1.5.
		if(!(GetType() == typeof(Jaruzelski) || GetType() == typeof(Palikot) || GetType() == typeof(Tusk)  || GetType() == typeof(Kaczynski))){
			boxColliderTrigger = gameObject.AddComponent<BoxCollider2D> ();
			boxColliderTrigger.isTrigger = true;
			boxColliderTrigger.size = new Vector2(boxCollider.size.x + 3,boxCollider.size.y / 3);
			boxColliderTrigger.center = new Vector2(boxCollider.center.x,boxCollider.center.y + boxCollider.size.y * (1f/3f));
		}

		rigidBody = GetComponent<Rigidbody2D> ();
		StartCoroutine (SetDificulty ());
	}



	/// <summary>
	/// Easy scales by 0.7, Normal by 0.8 and any other level by 1, and ordinary enemies also get a
	/// random 0.5–1.5 speed factor. For example, Speed 6, health 5, Easy and factor 1.2 give Speed
	/// 5.04 and health 3.5, which is kept as BaseHealth.
	/// </summary>
	IEnumerator SetDificulty() {
		yield return new WaitForEndOfFrame ();
		float dificultyModifier = 1;
		if (cameraController && cameraController.korwin.Dificulty == Korwin.DificultyLevel.Easy) {
			dificultyModifier = 0.7f;
		} else if (cameraController && cameraController.korwin.Dificulty == Korwin.DificultyLevel.Normal) {
			dificultyModifier = 0.8f;
		}
		float randomModifier = Random.Range(0.5f, 1.5f);
		if (GetType() == typeof(Jaruzelski) || GetType() == typeof(Palikot) || GetType() == typeof(Tusk)  || GetType() == typeof(Kaczynski)) {
			randomModifier = 1;
		}
		Speed = randomModifier * Speed * dificultyModifier;
		health = health * dificultyModifier; 
		BaseHealth = health;
	}



	IEnumerator SetWhiteColor (float time) {
		yield return new WaitForSeconds (time);
		gameObject.renderer.material.color = Color.white;
	}

	public virtual void Die() {
		DisableColliders ();
		korwin.enemyKilled++;
		Dead = true;
	}

	/// <summary>
	/// Ignored until `started`. Each hit subtracts the player's Damage and counts toward the
	/// accuracy that Exit shows, and at zero or below the enemy bleeds and dies. Every hit also
	/// flashes red for 0.3 s.
	/// </summary>
	public virtual void BullettHit(GameObject bullett) {
		anim.SetBool ("Resurect",false);
		if (started) {

			if (JumpHitSound != null) {
				cameraController.audio.PlayOneShot (JumpHitSound);
			}
			health -= korwin.Damage;
			korwin.BullettHitted++;
			if (health <= 0) {
				anim.SetBool("DeadShoot", true);
				InstantiateBlood (bullett);
				Die ();
			}
			gameObject.renderer.material.color = Color.red;
			StartCoroutine (SetWhiteColor (0.3f));
			GameObject puff = ((GameObject)(Instantiate (Resources.Load ("Puff"), transform.position, Quaternion.identity)));
			Destroy (puff.gameObject,1f);
			puff.transform.localScale = transform.localScale * 2.5f;

		}
	}

	private void InstantiateBlood(GameObject bullett) {
		KorwinBullett korwinBullet = bullett.GetComponent<KorwinBullett> ();
		Vector3 position = transform.position;	
		GameObject blood = ((GameObject)(Instantiate(Resources.Load("Blood"), transform.position, Quaternion.identity)));
		position.x += 7 * korwinBullet.direction;
		Vector3 bloodScale = blood.transform.localScale;
		bloodScale.x *= korwinBullet.direction * -1;
		blood.transform.localScale = bloodScale;
		Destroy (blood.gameObject,2);
		position.y -= 0.6f;
		position.z -= 3f;
		blood.transform.position = position;
		Destroy (bullett);
	}

	/// <summary>
	/// Colliders stay enabled. The "DeadEnemy" layer lets the layer collision settings decide what
	/// still touches the body.
	/// </summary>
	protected void DisableColliders() {
		gameObject.layer = LayerMask.NameToLayer ("DeadEnemy");
		rigidbody2D.velocity = Vector2.zero;
	}

	protected IEnumerator EnableColliders(float time) {
		yield return new WaitForSeconds (time);
		gameObject.layer = LayerMask.NameToLayer ("Enemy");
	}

	public virtual void JumpHit() {
		if (JumpHitSound != null) {
			cameraController.audio.PlayOneShot (JumpHitSound);
		}
		health = 0;
		anim.SetBool ("DeadJump", true);
		Die ();
		anim.SetBool ("Resurect",false);
		Instantiate (Resources.Load ("Puff"), transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Any trigger on this object counts, the head strip included; health is zeroed before
	/// BullettHit subtracts damage.
	/// </summary>
	public virtual void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "Bullett" && started) {
			cameraController.audio.PlayOneShot (HeadShot);
			cameraController.korwin.HeadShotCount++;
			health = 0;
			BullettHit (coll.gameObject);
		}
	}

	public void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Bullett") {
			BullettHit(coll.gameObject);
		} else if (coll.gameObject.tag != "Korwin" && coll.gameObject.tag != "Bullett" && coll.gameObject.tag != "Collision") { 
			if ((Grounded || AllowFall)) {
				Flip ();
			}
		}
	}

	public void Flip() {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
		dir *= -1;
	}

	/// <summary>
	/// Bullets are ignored until setStarted finds the enemy visible one second later; if it is off
	/// screen then, OnBecameVisible sets started instead.
	/// </summary>
	public virtual void Resurect() {
		StartCoroutine (EnableColliders (0.0f));
		Dead = false;
		health = BaseHealth;
		started = false;
		transform.position = startPosition;
		anim.SetBool("Resurect", true);
		SetDirectionTorwardKorwin  ();
		StartCoroutine (setStarted ());

	}

	IEnumerator setStarted() { 
		yield return new WaitForSeconds (1f);
		if (renderer.isVisible) {
			started = true;
		}
	}
}
