/*
 * Draws a centred "Game Over" label, with a button below it that loads the MainMenu scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	void OnGUI () {

		GUI.Label(new Rect(Screen.width * 0.5f - 100, Screen.height * 0.4f, 200, 30), "Game Over");
		if (GUI.Button(new Rect(Screen.width * 0.5f - 100, Screen.height * 0.4f + 35, 200, 30), "Back to main menu")) {
			Application.LoadLevel("MainMenu");
		}
	}
}
