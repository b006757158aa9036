/*
 * Scrolls the object named Text upward and loads the next scene by build index after 38 seconds.
 * Fire or Escape stops the attached audio and loads that scene at once.
 */
using UnityEngine;
using System.Collections;

public class VictoryScreen : MonoBehaviour {

	
	private GameObject text;

	void Start () {
		StartCoroutine(MoveToNextScreen(38));
		text = GameObject.Find("Text");
	}
	
	IEnumerator MoveToNextScreen(int time){
		yield return new WaitForSeconds(time);
		Application.LoadLevel(Application.loadedLevel+1);	
	}
	void Update() {
		text.transform.Translate(Vector3.up * Time.deltaTime * 0.5f);

		if (Input.GetButtonDown("Fire") || Input.GetButtonDown("Escape")) {
			this.audio.Stop();
			Application.LoadLevel(Application.loadedLevel + 1);
		}		 
	}
}
