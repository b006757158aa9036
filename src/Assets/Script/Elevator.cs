/*
 * Moves a platform between its spawn position and spawn plus Distance, and carries the player
 * while the player's trigger overlaps it. Each Update recomputes the public deltaPosition and
 * applies it to the platform and to any carried player. TouchAndGo platforms start once the player
 * touches them, jump back to the start on arrival, and reset when the platform is more than 100
 * units to the player's right.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

	public bool AutoStart = true;

	public float speed = 10f;
	public bool TouchAndGo;
	public Vector2 Distance;

	Transform korwin;
	Korwin k;
	[HideInInspector]
	public Vector2 startPosition;
	Vector2 endPosition;
	Vector2 targetPosition;
	[HideInInspector]
	public Vector2 deltaPosition;

	void Start () {
		startPosition = transform.position;
		if (TouchAndGo){
			k = GameObject.FindGameObjectWithTag("Korwin").GetComponent<Korwin>();
		}

		if (Distance!=Vector2.zero){
			targetPosition = (Vector2)transform.position + Distance;
			endPosition = targetPosition;
		}
	}

	void Update () {

		deltaPosition = Vector2.zero;

		// MoveTowards lands exactly on its target, so exact equality detects arrival. At the end,
		// TouchAndGo jumps back to the start while other platforms head back; at the start, the
		// target switches to the end.
		if ((Vector2)transform.position == targetPosition){
			if (targetPosition==endPosition){
				if (TouchAndGo){
					transform.position = startPosition;
				}else{
					targetPosition = startPosition;
				}
			}else{
				targetPosition = endPosition;
			}

		}

		// A negative speed forces the platform to run on its own.
		if (speed<0){
			AutoStart = true;
		}

		// Once the player has touched a TouchAndGo platform, AutoStart stays on until the distance
		// reset below.
		if (korwin && TouchAndGo){
			AutoStart = true;
		}

		if (TouchAndGo){
			if (transform.position.x-100>k.transform.position.x){
				transform.position = startPosition;
				AutoStart = false;
			}
		}

		// The step is capped at speed × deltaTime: speed 10 at 0.02 s moves at most 0.2 units.
		if (AutoStart || korwin){
			deltaPosition = Vector2.MoveTowards(transform.position,targetPosition,speed*Time.deltaTime)-(Vector2)transform.position;
		}else if ((Vector2)transform.position != startPosition){
			if (transform.position.y + deltaPosition.y > startPosition.y){
				deltaPosition = Vector2.MoveTowards(transform.position,startPosition,speed*Time.deltaTime)-(Vector2)transform.position;
			}
			if (transform.position.x + deltaPosition.x > startPosition.x){
				deltaPosition = Vector2.MoveTowards(transform.position,startPosition,speed*Time.deltaTime)-(Vector2)transform.position;
			}
		}

		// The carried player moves by the same delta, so it stays on the platform.
		if (korwin){
			korwin.transform.Translate(deltaPosition);
		}

		transform.Translate(deltaPosition);
	}


	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Korwin"){
			korwin = other.gameObject.transform;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Korwin"){
			korwin = null;
		}
	}

}
