/*
 * A runner enemy that is active at once and destroyed 15 seconds after Start.
 */
using UnityEngine;

public class Ministrant : EnemyRun{

	private void Start () {		
		base.Start();
		
		started = true;
		Destroy (gameObject,15.0f);
	}

	private void Update () {
		base.Update ();		
	}
}
