/*
 * Walk-and-shoot enemy that sets its shot timing, offset and sonic-boom projectile before the base
 * Start runs.
 */
using UnityEngine;
using System.Timers;

public class Szczuka : EnemyWalkAndShoot
{
	void Start () {
		ShootingAnimationTime = 0.5f;
		delta = new Vector2(-2.5f, 0);
		
		bullett = ((GameObject) Resources.Load("SzczukaSonicBoom")).GetComponent<SzczukaSonicBoom>();
		
		StartWalk = EndWalk = 0;
		
		base.Start();
	}

	void Update () {
		base.Update ();
	}
		
}
