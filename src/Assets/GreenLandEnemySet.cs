/*
 * When a collider tagged Korwin enters this trigger, it spawns the Enemies prefab at the origin
 * and then destroys itself, so it fires only once.
 */
using UnityEngine;

public class GreenLandEnemySet : MonoBehaviour {

	public GameObject Enemies;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Korwin")
		{
			Instantiate(Enemies, new Vector3(0f, 0f, 0f), Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
