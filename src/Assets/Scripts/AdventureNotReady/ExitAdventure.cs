/*
 * Links two doors. When the object tagged Korwin collides with this door, it is moved to the
 * paired door, the camera is bounded to the paired background and switched to it, and the paired
 * door's solid colliders are turned off. A door turns its own solid colliders back on when a
 * non-trigger collider leaves its trigger.
 */
using UnityEngine;

public class ExitAdventure : MonoBehaviour {
	
	public ExitAdventure otherDoor;
	public GameObject BackGround;
	private CameraController cameraController;
	
	public void Start () {
		cameraController = GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<CameraController>();
	}

	void OnCollisionEnter2D (Collision2D coll){
		if(coll.gameObject.tag == "Korwin")
		{
			var myComponents = otherDoor.GetComponents<BoxCollider2D>();
			
			foreach (var b in myComponents)
			{
				if(!b.isTrigger)
					b.enabled = false;
			}
			
			// The swapped names mark which background is current before SetBackground is called.
			BackGround.name = "InactiveBackground";
			otherDoor.BackGround.name = "Background";

			// The camera range spans 50 units either side of the target background's x. For
			// example, a background at x 200 gives a range of 150 to 250.
			cameraController.maxWidth = otherDoor.BackGround.transform.position.x + 50;
			cameraController.minWidth = otherDoor.BackGround.transform.position.x - 50;
			
			// Only x and y are taken from the other door, so the player keeps its own depth.
			coll.transform.position = new Vector3 (otherDoor.transform.position.x, otherDoor.transform.position.y, coll.transform.position.z);
			cameraController.SetBackground();
			cameraController.lastPosition = otherDoor.transform.position;
		}
	}
	
	void OnTriggerExit2D( Collider2D other) {
		if(!other.isTrigger)
		{
			var myComponents = GetComponents<BoxCollider2D>();
			foreach (var b in myComponents)
			{
				if(!b.isTrigger)
					b.enabled = true;
			}
		}
	}
	
}
