/*
 * A trigger door in the menu scene whose GameObject name picks the action when the Korwin-tagged
 * object enters. Some doors move the camera and player to a named section of the scene. Others set
 * difficulty, choose NextLevel, or quit. Any door that finds no section resets the player and
 * loads NextLevel.
 */
using UnityEngine;

public class MainMenuDoor : MonoBehaviour {

	/// <summary>
	/// Static, so a value set by one door stays for every door until changed.
	/// </summary>
	static string NextLevel = "Level 1.1";

	CameraController cam;

	void Start(){
	
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
	}

	void OnTriggerEnter2D (Collider2D other) {
		
		GameObject obj = null;

		if (other.tag == "Korwin") {
			
			if(this.gameObject.name == "MainMenuDoor")
				obj = GameObject.Find("Main");
			else if(this.gameObject.name == "SelectLevelDoor")
				obj = GameObject.Find ("SelectLevel");			
			else if(this.gameObject.name == "PODoor"){
				obj = GameObject.Find("SelectDificulty");
				NextLevel = "Level 4.1";
			}else if(this.gameObject.name == "PISDoor"){
				obj = GameObject.Find ("SelectDificulty");	
				NextLevel = "Level 3.1";
			}else if(this.gameObject.name == "RPPDoor"){
				obj = GameObject.Find ("SelectDificulty");
				NextLevel = "Level 2.1";
			}else if(this.gameObject.name == "SLDDoor" || this.gameObject.name == "NewGameDoor"){
				cam.korwin.Dificulty = Korwin.DificultyLevel.Easy;
				NextLevel = "SplashScreen";
			}else if(this.gameObject.name == "ExitGameDoor"){
				Application.Quit ();
				return;
			}else if(this.gameObject.name == "EasyDoor")
				cam.korwin.Dificulty = Korwin.DificultyLevel.Easy;
			else if(this.gameObject.name == "HardDoor")
				cam.korwin.Dificulty = Korwin.DificultyLevel.Hard;
			else if(this.gameObject.name == "NormalDoor")
				cam.korwin.Dificulty = Korwin.DificultyLevel.Normal;
							
			
			// obj is null for difficulty, new-game and unmatched doors, and whenever Find finds
			// nothing; all of these reset the player and load NextLevel.
			if(obj != null){				
				// Only x comes from the section, and the player is placed at the camera's height.
				cam.transform.position = new Vector3(obj.transform.position.x, cam.transform.position.y, cam.transform.position.z);
				cam.korwin.transform.position = new Vector3(obj.transform.position.x, cam.transform.position.y, cam.korwin.transform.position.z);
			}else{
				cam.korwin.SetStartValues();
				Application.LoadLevel(NextLevel);				
			}
		}
	}

}
