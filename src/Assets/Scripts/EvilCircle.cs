/*
 * Moves a hazard in one of three ways: orbiting its start point, patrolling sideways, or sliding
 * up and down. rotateAroundType picks its animation, collider and rotation. Start records the
 * start position, lifts orbiting hazards by Distance, and may start an on/off toggle every
 * ActiveTime seconds. After the first frame, a difficulty check either clears InstaKill or
 * destroys the hazard.
 */
using UnityEngine;
using System.Collections;

public class EvilCircle : MonoBehaviour {

	private Animator anim;
	public float Distance = 3;
	public float Speed = 3;
	public Korwin.DificultyLevel Dificulty;

	public enum EvilCircleType{
		Kalisz,Bubble,StickleHammer,FireBall,Dildo
	}

	private Vector2 StartPosition;

	public bool HideWhenNotActive;

	public float ActiveTime = 0;

	private bool isActive = false;

	public EvilCircleType rotateAroundType; 

	public bool Circle = false;

	public bool leftRight;

	public bool InstaKill;


	bool Up = false; 

	bool left = false;

	CircleCollider2D circleCollider;
	BoxCollider2D boxCollider;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();

		circleCollider = GetComponent<CircleCollider2D>();
		boxCollider = GetComponent<BoxCollider2D>();

		StartPosition = transform.position;

		if (Circle) {
			// Runs before Distance is made non-negative, so a negative Distance starts the orbit
			// below the centre.
			transform.Translate(Vector2.up * Distance);
		}

		switch (rotateAroundType) {
		case EvilCircleType.Kalisz:
			anim.SetTrigger ("Kalisz");
		break;
		case EvilCircleType.Bubble:
			anim.SetTrigger ("Bubble");
			break;
		case EvilCircleType.StickleHammer:
			anim.SetTrigger("StickleHammer");
			break;
		case EvilCircleType.Dildo:
			boxCollider.enabled = true;
			circleCollider.enabled = false;
			if (Circle) {
				anim.SetTrigger ("DildoVertical");
				transform.Rotate(Vector3.forward,90 * 3);
			} else { 
				transform.Rotate(Vector3.forward,90 * 3);
				anim.SetTrigger("Dildo");
			}
			if (InstaKill) {
				if (Speed == 0) { 
					transform.Rotate(Vector3.forward,90 * 3);
				}
				anim.SetTrigger ("DildoVertical");
				transform.localScale *= 2;
				gameObject.renderer.material.color = Color.red;
				transform.Rotate(Vector3.forward,180);
			}
			break;
		case EvilCircleType.FireBall:
			anim.SetTrigger("FireBall");
			circleCollider.center = new Vector2(0.67f,circleCollider.center.y);
			if (!Circle && !leftRight) { 
				transform.Rotate(Vector3.forward,90 * 3);
			}
			break;

		default:
			anim.SetTrigger("Bubble");
			break;
		}
		Distance = Mathf.Abs (Distance);
		circleCollider = GetComponent<CircleCollider2D> ();
		anim.SetBool ("Active", true);
		if (ActiveTime != 0) {
			StartCoroutine (SetActive ());
		}
		StartCoroutine (ApplyDificultyLevel ());
	}

	IEnumerator ApplyDificultyLevel() { 
		yield return new WaitForEndOfFrame ();
		CameraController cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CameraController> ();
		// Enum values compare by order. At Normal or lower, an InstaKill hazard only loses
		// InstaKill and is kept even if its Dificulty is higher. Otherwise it is destroyed when
		// its Dificulty exceeds the player's.
		if (cam.korwin.Dificulty <= Korwin.DificultyLevel.Normal && InstaKill) {
			InstaKill = false;
		} else if (Dificulty > cam.korwin.Dificulty) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// isActive starts false while the animator already shows active, so the first toggle keeps it
	/// on. With ActiveTime 2 it switches off at 4 s and back on at 6 s.
	/// </summary>
	IEnumerator SetActive() {
		yield return new WaitForSeconds (ActiveTime);
		isActive = !isActive;
		anim.SetBool ("Active", isActive);
		if (rotateAroundType == EvilCircleType.Dildo) {
			boxCollider.enabled = isActive;
		} else {
			circleCollider.enabled = isActive;
		}
		if (HideWhenNotActive) {
			renderer.enabled = isActive; 
		}
		StartCoroutine (SetActive ());
	}

	// Update is called once per frame
	void Update () {
		if (Circle) {
			transform.RotateAround (StartPosition,Vector3.forward *-1, Speed  * Time.deltaTime); 
		} else {


			if (leftRight) {
				// Patrols between StartPosition.x ± Distance; `left` is true while moving right.
				if (StartPosition.x + Distance <= transform.position.x && left) {
					left = false;
					transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * -1,transform.localScale.y);
				} else if (StartPosition.x - Distance >= transform.position.x && !left) {
					transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x),transform.localScale.y);
					left = true;
				}

				if (!left) { 
					transform.Translate(Time.deltaTime * Speed * Vector3.left);
				} else {
					transform.Translate(Time.deltaTime * Speed * Vector3.left*-1);
				}
			} else {
				// Moves along its local x axis, which Start's rotations may point vertically. At
				// StartPosition.y ± Distance it turns 180° to reverse.
				if (Speed != 0) {
					if (StartPosition.y + Distance <= transform.position.y && Up) { 
						transform.Rotate (Vector3.forward, 90 * 2);
						Up = false;
					} else if (StartPosition.y - Distance >= transform.position.y && !Up) { 
						transform.Rotate (Vector3.forward, 90 * 2);
						Up = true;
					}

					transform.Translate (Time.deltaTime * Speed * Vector3.right);
				}
			}

		}
	}
}
