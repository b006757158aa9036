/*
 * A walk-and-shoot enemy whose timings and offsets are set before base.Start. After it, the enemy
 * loads its bullet prefab and faces the target.
 */
using UnityEngine;

public class Niesiolowski : EnemyWalkAndShoot {

	private void Start () {
		ShootingAnimationTime = 0.5f;
		FixForRurkowiec = -1;
		delta = new Vector2(4.0f,-1.0f);

		base.Start ();

		dir = -1;
		bullett = ((GameObject)Resources.Load("NiesiolowskiBullett")).GetComponent<NiesiolowskiBullett>();
		SetDirectionTorwardKorwin();
	}

	private void Update () {
		base.Update ();
	}
}
