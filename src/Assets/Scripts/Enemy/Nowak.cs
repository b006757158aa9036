/*
 * A walk-and-shoot enemy configured before base.Start, then given the NowakZegarek prefab as its
 * bullet.
 */
using UnityEngine;

public class Nowak : EnemyWalkAndShoot {

	private void Start () {
		ShootingAnimationTime = 0.4f;
		delta = new Vector2(-3.0f,0);

		base.Start ();

		bullett = ((GameObject)Resources.Load("NowakZegarek")).GetComponent<NowakZegarek>();
	}
}
