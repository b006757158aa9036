/*
 * Runs the level-end score screen. Start caches the labels under Exit/ScoreScreen, counts coins
 * and items among "Finding"-tagged objects, and records the enemies present. When the player first
 * enters the trigger, the camera freezes on the screen and the player is moved beside it.
 * showScore then reveals each stat with a shot sound about every half second.
 */
using UnityEngine;
using System.Collections;

public class Exit : MonoBehaviour {
	private int TotalCoins = 0;
	private int TotalItems = 0;
	
	private TextMesh KillsCount;
	private TextMesh CoinsCount;
	private TextMesh DeadCount;
	private TextMesh LevelTime;
	private TextMesh HeadShotsCount;
	private TextMesh AccuracyCount;
	private TextMesh TotalTime;
	private TextMesh TotalShotsCount;
	
	public AudioClip shoot;


	private GameObject[] Enemies;
	
	private CameraController cameraController;

	private GameObject ScoreScreen;

	// Use this for initialization
	void Start () {
		KillsCount = GameObject.Find("Exit/ScoreScreen/KillsCount").GetComponent<TextMesh>();
		CoinsCount = GameObject.Find("Exit/ScoreScreen/CoinsCount").GetComponent<TextMesh>();
		AccuracyCount = GameObject.Find("Exit/ScoreScreen/AccuracyCount").GetComponent<TextMesh>();
		HeadShotsCount = GameObject.Find("Exit/ScoreScreen/HeadShotsCount").GetComponent<TextMesh>();
		DeadCount = GameObject.Find("Exit/ScoreScreen/DeadCount").GetComponent<TextMesh>();
		LevelTime = GameObject.Find("Exit/ScoreScreen/LevelTime").GetComponent<TextMesh>();
		TotalTime = GameObject.Find("Exit/ScoreScreen/TotalTime").GetComponent<TextMesh>();
		TotalShotsCount = GameObject.Find("Exit/ScoreScreen/TotalShotsCount").GetComponent<TextMesh>();
		// Only exact names are counted.
		GameObject[] FindingObjects = GameObject.FindGameObjectsWithTag ("Finding");
		foreach (GameObject go in FindingObjects) {
			if (go.name == "Coin") { 
				TotalCoins++;
			} else if (go.name == "Live") { 
				TotalItems++;
			} else if (go.name == "Bullett") { 
				TotalItems++;
			} else if (go.name == "Health") { 
				TotalItems++;
			}
		}
		Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		cameraController = GameObject.FindGameObjectsWithTag ("MainCamera") [0].GetComponent<CameraController> ();
		ScoreScreen = transform.Find ("ScoreScreen").gameObject;
	}


	IEnumerator showScore() { 

		cameraController.music.Stop ();
		yield return new WaitForSeconds (1.5f);
		int killed = 0;
		int enemyCount = 0;
		// A destroyed first entry compares equal to null, so the enemy list is fetched again.
		if (Enemies.Length == 0 || Enemies [0] == null) {
			Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		}
		foreach (GameObject go in Enemies) {
			Enemy enemy = go.GetComponent<Enemy>();
			if (enemy) {
				enemyCount++;
				if (enemy.Dead) { 
					killed ++;	
				}
			}
		}

		cameraController.audio.PlayOneShot (shoot);
		KillsCount.text = killed.ToString () + "/" + enemyCount.ToString ();
		yield return new WaitForSeconds (0.1f);

		yield return new WaitForSeconds (0.5f);
		cameraController.audio.PlayOneShot (shoot);
		CoinsCount.text = cameraController.korwin.CoinsCollected.ToString() + "/" + TotalCoins.ToString();

		yield return new WaitForSeconds (0.5f);
		cameraController.audio.PlayOneShot (shoot);

		DeadCount.text = cameraController.korwin.DeadCount.ToString();

		yield return new WaitForSeconds (0.5f);
		// For example, LevelTime 125.7 gives 5 seconds, padded to "05", and 2 minutes, shown as
		// "2:05".
		int seconds = (int)(cameraController.korwin.LevelTime % 60);
		string sec = seconds.ToString ();
		if (seconds < 10) { 
			sec = "0" + sec;
		}
		LevelTime.text = ((int)(cameraController.korwin.LevelTime / 60)).ToString () + ":" + sec;
		cameraController.audio.PlayOneShot (shoot);
		// Finished limits this to once per exit, so each level's time is added only once.
		cameraController.korwin.TotalTime += cameraController.korwin.LevelTime;
		seconds = (int)(cameraController.korwin.TotalTime % 60);
		sec = seconds.ToString ();
		if (seconds < 10) { 
			sec = "0" + sec;
		}
		yield return new WaitForSeconds (0.5f);
		cameraController.audio.PlayOneShot (shoot);
		TotalTime.text = ((int)(cameraController.korwin.TotalTime / 60)).ToString () + ":" + sec;


		yield return new WaitForSeconds (0.5f);
		cameraController.audio.PlayOneShot (shoot);
		TotalShotsCount.text = cameraController.korwin.BulletCount.ToString ();


		yield return new WaitForSeconds (0.5f);
		cameraController.audio.PlayOneShot (shoot);

		// Hits over shots, truncated: 7 of 9 gives 77.7, shown as "77%"; no shots shows "0%".
		float accuracy = 0;
		if (cameraController.korwin.BulletCount > 0) {
			accuracy = ((float)cameraController.korwin.BullettHitted / cameraController.korwin.BulletCount * 100);
		}
		AccuracyCount.text = ((int)accuracy).ToString () + "%";

		yield return new WaitForSeconds (0.5f);
		cameraController.audio.PlayOneShot (shoot);
		HeadShotsCount.text = cameraController.korwin.HeadShotCount.ToString ();
	}

	bool Finished = false;

	void OnTriggerEnter2D(Collider2D other) {
		if (!Finished && other.gameObject.tag == "Korwin") {
			Finished = true;
			StartCoroutine (showScore ());
			cameraController.StopMovement = true;
			// The camera keeps its z and sits 2 below the screen; the player is placed 12 left and
			// 5 below.
			cameraController.transform.position = new Vector3(ScoreScreen.transform.position.x,ScoreScreen.transform.position.y - 2,cameraController.transform.position.z);
			cameraController.korwin.transform.position = new Vector3(ScoreScreen.transform.position.x - 12 ,ScoreScreen.transform.position.y - 5,cameraController.korwin.transform.position.z);
		}
	}
}
