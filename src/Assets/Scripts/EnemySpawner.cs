/*
 * Keeps one instance of the Enemy prefab at this spot. Every Cycle seconds, Live checks whether
 * the instance is gone or dead and the main camera has moved right of the spawner. If both hold,
 * it destroys the old body and spawns a replacement.
 */
using UnityEngine;
using System.Collections;
using Random=UnityEngine.Random;

public class EnemySpawner : MonoBehaviour {

	public GameObject Enemy;
	public float Cycle;

	private CameraController cam;
	private Enemy enemy;
	

	// Use this for initialization
	void Start () {
		enemy = (((GameObject)(Instantiate (Enemy, transform.position, Quaternion.identity))).GetComponent<Enemy>());
		cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CameraController> ();

		StartCoroutine (Live ());
	}

	protected bool started = false;

	IEnumerator Live() { 
		if (enemy == null || enemy.Dead) {
			if (cam.transform.position.x > transform.position.x) {
				if (enemy != null) Destroy (enemy.gameObject);
				enemy = (((GameObject)(Instantiate (this.Enemy, transform.position, Quaternion.identity))).GetComponent<Enemy>());
			}
		}
		yield return new WaitForSeconds (Cycle);
		StartCoroutine (Live ());
	}
}
