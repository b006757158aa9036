/*
 * A runner enemy with a random integer Speed from 8 to 19, active at once and destroyed on death.
 */
using UnityEngine;

public class Moher : EnemyRun {

	private void Start () {
		base.Start();
		
		Speed = Random.Range(8,20);
		started = true;
	}

	private void Update () {
		base.Update ();
	}
	
	public override void Die(){
		base.Die();
		
		Destroy (gameObject);
	}
}
