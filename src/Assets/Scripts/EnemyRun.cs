using UnityEngine;

public class EnemyRun : Enemy {
	
	protected float WalkStart = -1f;
	protected float WalkEnd = -1f;

	// Use this for initialization
	public new void Start () {
		base.Start ();
		// dir stays 0 until set here, and Walk does not move while it is 0.
		if (facingRight) {
			dir = 1;
		}
		else {
			dir = -1;
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (!Dead && started) {
			Walk ();
		}
	}
}
