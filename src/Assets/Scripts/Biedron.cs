using Assets.Scripts;
using UnityEngine;

public class Biedron : EnemyWalkAndShoot {

	// Use this for initialization
	void Start () {
		ShootingAnimationTime = 0.2f;
		// Shot offset and zero walk range are set before base.Start() runs.
		delta = new Vector2(-4.5f, 1.5f);
		bullett = ((GameObject)Resources.Load("BiedronRainbow")).GetComponent<BiedronRainbow>() ;
		StartWalk = 0;
		EndWalk = 0;

		base.Start ();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}
}
