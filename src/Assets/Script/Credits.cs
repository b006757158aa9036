/*
 * Runs the credits scene. It cycles through every prefab in the Resources "Enemy" folder: each one
 * is spawned at (0,-1,0), frozen, shown for two seconds, given its "DeadShoot" trigger, and
 * destroyed one second later. OnGUI draws fixed text lines and a button that loads "MainMenu".
 */
using UnityEngine;
using System.Collections;

public class Credits : MonoBehaviour {

	GameObject[] enemies;
	
	int i=0;
	
	void Start(){
		enemies = Resources.LoadAll<GameObject>("Enemy");
		StartCoroutine(Live());
	}
	
	IEnumerator Live(){
		GameObject go = Instantiate(enemies[i],Vector3.up*-1,Quaternion.identity) as GameObject;
		
		Enemy e = go.GetComponent<Enemy>();
		// Gravity and speed are zeroed only for enemies that have a Rigidbody2D, so they stay in
		// place.
		if (e.rigidbody2D){
			e.rigidbody2D.gravityScale = 0;
			e.Speed = 0;
		}
		yield return new WaitForSeconds(2f);
		e.anim.SetTrigger("DeadShoot");
		yield return new WaitForSeconds(1f);
		Destroy(go);
		i++;
		// Wraps the index: with 4 prefabs, the next index after 3 goes back to 0.
		if (i>enemies.Length-1){
			i = 0;
		}
		StartCoroutine(Live());
	}
	
	void OnGUI(){
		GUI.Label(new Rect(Screen.width*0.5f - 150,Screen.height*0.1f,300,30 ),
				"Congratulations! You win!");
		
		GUI.Label(new Rect(Screen.width*0.5f - 150,Screen.height*0.1f+30,300,30 ),
				"Music by Rolan Vey & Piet Moran");
		
		GUI.Label(new Rect(Screen.width*0.5f - 150,Screen.height*0.1f+60,300,30 ),
				"Graphics by Rallatra Design");
			
		GUI.Label(new Rect(Screen.width*0.5f - 150,Screen.height*0.1f+90,300,30 ),
				"Development & Game Design by Telletec");
			
		GUI.Label(new Rect(Screen.width*0.5f - 150,Screen.height*0.1f+120,300,30 ),
				"Special thanks to Tobi, Rena & Jost");
		
		if (GUI.Button (new Rect(Screen.width*0.5f - 150,Screen.height*0.1f+150,300,30 ),
				"Back to main menu.")){
			Application.LoadLevel ("MainMenu");	
		}
	}
	
	
}
