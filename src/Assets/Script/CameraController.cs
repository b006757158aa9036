/*
 * Makes the camera follow the object tagged "Korwin" inside the
 * minWidth/maxWidth/minHeight/maxHeight box, and scrolls up to three background layers at
 * different speeds. Start makes sure the player object and an information panel exist, resets the
 * level counters, applies the saved volumes, and places the player at the start point.
 * SetBackground then SetKorwinMinMaxDimensions copy movement limits onto the player. Update
 * toggles pause on Escape, moves the camera and backgrounds, and kills the player after a fall
 * below the view. OnGUI draws the pause menu and the "Continue?" dialog; both change
 * Time.timeScale and can load "MainMenu".
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	[HideInInspector]
	public Korwin korwin;
	private Transform KorwinTransform;
	public float maxHeight;
	public float minHeight;
	public float maxWidth;
	public float minWidth;
	public Vector3 startPoint;
	public AudioSource music;
	private Transform BG1,BG2,BG3;
	/// <summary>
	/// Filled from this object's AudioSources: index 0 is sfx and index 1 is music, so at least two
	/// are required; an optional index 2 also follows the music volume.
	/// </summary>
	private AudioSource[] audioTable;
	public bool Adventure;
	private bool paused;
	private bool returnToMenu;
	
	public bool StopMovement;
	public bool Continue;

	[HideInInspector]
	public Vector3 pos; 
	[HideInInspector]
	public Vector2 lastPosition;

	// Use this for initialization
	void Start () {
		//szuka Korwina jeśli 
		//NIE MA Korwina to dodaje 
		//oraz szuka go po raz wtóry
		if (GameObject.FindGameObjectsWithTag("Korwin").Length == 0 ){
			// Creates the prefab so the lookup on the next line succeeds even when a level is
			// opened without one.
			Instantiate(Resources.Load("Korwin"));
		}
		korwin = GameObject.FindGameObjectWithTag("Korwin").GetComponent<Korwin>();
		audioTable = GetComponents<AudioSource>();
		// Music is scaled by 0.2 and sfx by 0.5, so a musicVolume of 1 gives 0.2; OnGUI reapplies
		// the same factors while the sliders move.
		audioTable[1].volume = korwin.musicVolume*0.2f;
		audioTable[0].volume = korwin.sfxVolume*0.5f;
		if (audioTable.Length>2){
			audioTable[2].volume = korwin.musicVolume*0.2f;
		}
		GameObject go = GameObject.Find("Information Panel");
		InformationPanel info = null;
		if (go!=null){
			info = go.GetComponent<InformationPanel>();
		}else{
			// A new panel is placed at the same spot used for gameplay scenes below.
			info = (Instantiate(Resources.Load("Information Panel"),new Vector3(0.01f,0.92f,-12f),Quaternion.identity) as GameObject).GetComponent<InformationPanel>();
		}
		// Counters are reset only when an InformationPanel component was found.
		if (info!=null){
			info.Init(korwin);
			korwin.informationPanel = info;
			korwin.enemyKilled = 0;
			korwin.CoinsCollected = 0;
			korwin.DeadCount = 0;
			korwin.BulletCount = 0;
			korwin.BullettHitted = 0;
			korwin.HeadShotCount = 0;
			korwin.LevelTime = 0;
			
			
		}

		// In the main menu the panel is moved to (2,2,2); in every other scene it sits at the
		// fixed gameplay position.
		if (Application.loadedLevelName == "MainMenu"){
			info.transform.position = new Vector3(2,2,2);
		}else{
			info.transform.position = new Vector3(0.01f,0.92f,-12f);
		}
		korwin.cameraController = this;
		KorwinTransform = korwin.transform;
		
		SetBackground();
		
		// A zero z in the inspector value becomes -4; if a "StartPoint" object exists, its
		// position replaces the whole point and the marker is destroyed after it is read.
		if (startPoint.z==0){
			startPoint.z = -4;
		}
		
		go = GameObject.Find("StartPoint");
		if (go!=null){
			startPoint = go.transform.position;
			Destroy(go);
		}

		korwin.transform.position = startPoint;
		korwin.StartPosition = korwin.transform.position;
		
		if (Application.platform == RuntimePlatform.Android){
			Instantiate(Resources.Load("AndroidButtons"), new Vector3(0,0.1f,-12f),Quaternion.identity);
		}
		
	}
	
	/// <summary>
	/// Caches the three background layers by path. A layer that is not found is left unassigned and
	/// skipped in Update. It always finishes by recomputing the player's limits.
	/// </summary>
	public void SetBackground(){
		GameObject go = GameObject.Find("Background/BG1");
		if (go!=null){
			BG1 = go.transform;
		}
		go = GameObject.Find("Background/BG2");
		if (go!=null){
			BG2 = go.transform;
		}
		go = GameObject.Find("Background/BG3");
		if (go!=null){
			BG3 = go.transform;
		}
		
		SetKorwinMinMaxDimensions();
	}

	/// <summary>
	/// Horizontal limits are the camera bounds widened by 1.5 times orthographicSize on each side;
	/// vertical limits are 0.9 times orthographicSize around the camera's current y. For example,
	/// maxWidth 50 and size 5 give 57.5, and camera y 0 gives heights of ±4.5.
	/// </summary>
	public void SetKorwinMinMaxDimensions(){
		korwin.maxWidth = maxWidth + camera.orthographicSize*1.5f;
		korwin.minWidth = minWidth - camera.orthographicSize*1.5f;

		korwin.maxHeight = transform.position.y + camera.orthographicSize*0.9f;
		korwin.minHeight = transform.position.y - camera.orthographicSize*0.9f;
	}

	void OnGUI(){
		if (paused){
			GUI.Box(new Rect(Screen.width*0.5f-Screen.height/4,Screen.height*0.35f,2*Screen.height/4,Screen.height/4),string.Empty);
			GUI.Box(new Rect(Screen.width*0.5f-Screen.height/4,Screen.height*0.35f,2*Screen.height/4,Screen.height/4),string.Empty);
			GUI.Box(new Rect(Screen.width*0.5f-Screen.height/4,Screen.height*0.35f,2*Screen.height/4,Screen.height/4),string.Empty);

			GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.45f,Screen.height/4/3,30),"Music");
			// Each slider writes straight into the player's stored volume, so the chosen level
			// carries into later scenes and is applied on every GUI pass.
			korwin.musicVolume = GUI.HorizontalSlider(new Rect(Screen.width*0.5f,Screen.height*0.46f,Screen.width/4/3,30),korwin.musicVolume,0,1);
			audioTable[1].volume = korwin.musicVolume*0.2f;
			GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.5f,Screen.height/4/3,30),"Sfx");
			korwin.sfxVolume = GUI.HorizontalSlider(new Rect(Screen.width*0.5f,Screen.height*0.51f,Screen.width/4/3,30),korwin.sfxVolume,0,1);
			audioTable[0].volume = korwin.sfxVolume*0.5f;
			if (audioTable.Length>2){
				audioTable[2].volume = korwin.musicVolume*0.2f;
			}

			// Second step of leaving: "Back to main menu" only sets returnToMenu, and this
			// confirmation does the actual leaving.
			if (returnToMenu){
				GUI.Label(new Rect(Screen.width*0.5f-40,Screen.height*0.41f-40,Screen.width/4/3,30),"Are You sure?");
				if (GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width/4/3,30),"Yes")){
					// Time.timeScale is global and survives scene loads, so it is restored before
					// leaving. The player object is destroyed so the next Start creates a fresh
					// one from Resources.
					Time.timeScale = 1;
					Destroy(korwin.audio);
					Destroy(korwin.gameObject);
					Application.LoadLevel("MainMenu");
				}
				if (GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.4f,Screen.width/4/3,30),"No")){
					returnToMenu = false;
				}
			}else{ 
				GUI.Label(new Rect(Screen.width*0.5f-25,Screen.height*0.41f-40,Screen.width/4,30),"Paused");
				if (GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width/4/3,30),"Resume")){
					Time.timeScale = 1;
					paused = false;
				}
				if (GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.4f,Screen.width/4/3,30),"Back to main menu")){
					returnToMenu = true;
				}
			}
		}
		
		// Continue is set from outside. While it is set, time is held at 0 on every GUI pass until
		// one of the buttons is pressed.
		if (Continue){
			GUI.Box(new Rect(Screen.width*0.5f-Screen.height/4,Screen.height*0.35f,2*Screen.height/4,Screen.height/8),string.Empty);
			GUI.Box(new Rect(Screen.width*0.5f-Screen.height/4,Screen.height*0.35f,2*Screen.height/4,Screen.height/8),string.Empty);
			GUI.Box(new Rect(Screen.width*0.5f-Screen.height/4,Screen.height*0.35f,2*Screen.height/4,Screen.height/8),string.Empty);
			Time.timeScale = 0;
			GUI.Label(new Rect(Screen.width*0.5f-65,Screen.height*0.41f-40,Screen.width/4,30),"You Lost! Continue?");
			if (GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width/4/3,30),"Yes")){
				// "Yes" restores 10 lives and runs the player's level reset on this component.
				korwin.Lives = 10;
				StartCoroutine(korwin.ResetLevel());
				Time.timeScale = 1;
				Continue = false;
			}
			if (GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.4f,Screen.width/4/3,30),"No")){
				// "No" restores the player's health, clears isDead, destroys the camera and
				// returns to the main menu.
				korwin.isDead = false;
				korwin.Health = korwin.maxHealt;
				Destroy(this.gameObject);
				korwin.Lives = 10;
				Time.timeScale = 1f;
				Continue = false;
				Application.LoadLevel("MainMenu");
			}
			
		}
		
	}

	// Update is called once per frame
	void Update () {
		// Escape toggles between timeScale 0 and 1 and flips paused at the same time; this is
		// ignored in the main menu.
		if (Input.GetButtonDown("Escape")){
			if (Application.loadedLevelName != "MainMenu"){
				if (Time.timeScale!=0){
					Time.timeScale = 0;
				}else{
					Time.timeScale = 1;
				}
				paused = !paused;
			}
		}
		// StopMovement freezes the camera, the backgrounds and the fall check together.
		if (!StopMovement){
			//Pozycja kamery dostosowana do zmiennych minWidth, maxWidth, minHeight, maxHeight
			//i bieżącego miejsca Korwina.
			pos = new Vector3(KorwinTransform.position.x,KorwinTransform.position.y,transform.position.z);
			
			// Clamps the target to the box; for example, a player at x 60 with maxWidth 50 leaves
			// the camera at x 50.
			if (pos.y > maxHeight){
				pos.y = maxHeight;
			} 
			if (pos.y < minHeight){
				pos.y = minHeight;
			} 
			if (pos.x > maxWidth){
				pos.x = maxWidth;
			} 
			if (pos.x < minWidth){
				pos.x = minWidth;
			} 
		
			transform.position = pos;
		
		
			// The player dies once below minHeight minus orthographicSize: minHeight 0 and size 5
			// kill below y -5. The isDead check stops repeated calls.
			if (KorwinTransform.position.y < minHeight-camera.orthographicSize){ 
				if (!korwin.isDead){
					korwin.Dead();
				}
			}

			pos = transform.position;
			
			// deltaX is the camera's horizontal movement since the previous frame. lastPosition
			// starts at zero, so on the first frame it equals the camera's x.
			float deltaX = transform.position.x - lastPosition.x;
			
			// BG1 copies the camera's x but keeps its own y and z.
			if (BG1!=null){
				pos.z = BG1.transform.position.z;
				pos.y = BG1.transform.position.y;
				BG1.transform.position = pos;
			}
			
			if (BG2!=null){
				pos = BG2.transform.position;
				// BG2 moves half as far as the camera and BG3 a third: a 6-unit camera move shifts
				// them by 3 and 2.
				pos.x += deltaX/2;
				BG2.transform.position = pos;
			}
			
			if (BG3!=null){
				pos = BG3.transform.position;
				pos.x += deltaX/3;
				BG3.transform.position = pos;
			}
			
			
			// Saved after the layers move so that the next frame's deltaX measures only that
			// frame.
			lastPosition = transform.position;
		}
	}
}
