/*
 * An immediate-mode menu driven by the string currentLevel. The MainMenu state shows two buttons
 * that change the state. Any other state shows a back button and then that state's screen.
 * Choosing a difficulty sets it on the Korwin-tagged object, resets its start values and loads
 * SplashScreen. Choosing a level loads that scene directly.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	[HideInInspector]
	public string currentLevel = "MainMenu";

	private void Start () {
	
	}

	void OnGUI(){
		if(currentLevel == "MainMenu"){
		
		
			// Buttons are 200x30, centred and spaced 35 pixels apart; at 1920x1080 the first sits
			// at x 860, y 432.
			if (GUI.Button (new Rect (Screen.width * 0.5f - 100,Screen.height * 0.4f,200,30), "Nowa gra")) {
				currentLevel = "ChooseDificulty";
			}

			if (GUI.Button (new Rect (Screen.width * 0.5f - 100,Screen.height * 0.4f + 35,200,30), "Wybierz poziom")) {
				currentLevel = "ChooseLevel";
			}
						
		}else				
			if(GUI.Button (new Rect (Screen.width * 0.6f - 100,Screen.height * 0.6f + 105,200,30), "Powrót")) {
				currentLevel = "MainMenu";
			}
				
		// These checks run after the buttons above, so a state changed by a click is drawn in the
		// same pass.
		if(currentLevel == "ChooseLevel"){
			DrawChooseLevel ();					
		}else if(currentLevel == "ChooseDificulty"){
		
			DrawChooseDificulty ();
		}			

	}	
	
	void DrawChooseDificulty(){
		if(GUI.Button (new Rect (Screen.width * 0.5f - 100,Screen.height * 0.25f,200,30), "Łatwy")) {
			StartNewGame(Korwin.DificultyLevel.Easy);
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.5f - 100,Screen.height * 0.25f + 35,200,30), "Normalny")) {
			StartNewGame(Korwin.DificultyLevel.Normal);
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.5f - 100,Screen.height * 0.25f + 70,200,30), "Trudny")) {
			StartNewGame(Korwin.DificultyLevel.Hard);
		}
	}
	
	/// <summary>
	/// Needs an object tagged Korwin with a Korwin component; difficulty is assigned before
	/// SetStartValues, and both happen before the scene load.
	/// </summary>
	static void StartNewGame(Korwin.DificultyLevel dificulty){
		Korwin korwin = GameObject.FindGameObjectWithTag("Korwin").GetComponent<Korwin>();
		korwin.Dificulty = dificulty;
		korwin.SetStartValues();
		Application.LoadLevel("SplashScreen");
	}
	
	/// <summary>
	/// Twelve buttons in four groups of three, 35 pixels apart. Groups 1.x and 2.x sit at 25% of
	/// height, 3.x and 4.x at 50%. Groups 1.x and 3.x use the 40% width column, 2.x and 4.x the 60%
	/// one.
	/// </summary>
	static void DrawChooseLevel(){
		if(GUI.Button (new Rect (Screen.width * 0.4f - 100,Screen.height * 0.25f,200,30), "RedCity_1_1")) {
			Application.LoadLevel("Level 1.1");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.4f - 100,Screen.height * 0.25f + 35,200,30), "Level 1.2")) {
			Application.LoadLevel("Level 1.2");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.4f - 100,Screen.height * 0.25f + 70,200,30), "Level 1.3")) {
			Application.LoadLevel("Level 1.3");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.6f - 100,Screen.height * 0.25f,200,30), "Level 2.1")) {
			Application.LoadLevel("Level 2.1");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.6f - 100,Screen.height * 0.25f + 35,200,30), "Level 2.2")) {
			Application.LoadLevel("Level 2.2");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.6f - 100,Screen.height * 0.25f + 70,200,30), "Level 2.3")) {
			Application.LoadLevel("Level 2.3");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.4f - 100,Screen.height * 0.5f,200,30), "Level 3.1")) {
			Application.LoadLevel("Level 3.1");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.4f - 100,Screen.height * 0.5f + 35,200,30), "Level 3.2")) {
			Application.LoadLevel("Level 3.2");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.4f - 100,Screen.height * 0.5f + 70,200,30), "Level 3.3")) {
			Application.LoadLevel("Level 3.3");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.6f - 100,Screen.height * 0.5f,200,30), "Level 4.1")) {
			Application.LoadLevel("Level 4.1");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.6f - 100,Screen.height * 0.5f + 35,200,30), "Level 4.2")) {
			Application.LoadLevel("Level 4.2");
		}
		
		if(GUI.Button (new Rect (Screen.width * 0.6f - 100,Screen.height * 0.5f + 70,200,30), "Level 4.3")) {
			Application.LoadLevel("Level 4.3");
		}
	}
}
