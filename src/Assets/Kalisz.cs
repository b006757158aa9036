using UnityEngine;

/// <summary>
/// All behaviour comes from EnemyRun, and Start and Update only forward to it.
/// </summary>
public class Kalisz : EnemyRun {

	// Use this for initialization
	void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
}
