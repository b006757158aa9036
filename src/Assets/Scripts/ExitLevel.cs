/*
 * When the player touches this trigger, it refills the player's health to maximum. It then shows
 * the loading screen prefab at y -500 with the camera moved there, and loads the scene whose build
 * index follows the current one.
 */
using UnityEngine;

public class ExitLevel : MonoBehaviour {

	CameraController cameraController;		// Get Camera Controller Object
	GameObject LoadingScreen; // Loading Screen Prefab

	// Use this for initialization
	void Start () {
		cameraController = GameObject.FindGameObjectsWithTag ("MainCamera") [0].GetComponent<CameraController> ();
		LoadingScreen = (GameObject)Resources.Load ("LoadingScreen");
	}

	void  OnTriggerEnter2D(Collider2D other)  {	
		if (other.tag == "Korwin") { 
			Korwin korwin = other.gameObject.GetComponent<Korwin>();
			korwin.Health = korwin.maxHealt;
			Instantiate(LoadingScreen,new Vector3(0,-500,0), Quaternion.identity);
			cameraController.transform.position = new Vector3(0,-500,-5);
			Application.LoadLevel (Application.loadedLevel+1);
		}
	}
}
