/*
 * After the quest, the character flips and walks toward x -110 for 4 s, then turns and heads to x
 * -27 for another 4 s. It then stops, restores its rotation, goes idle and places the object named
 * Food 5 units to its right.
 */
using UnityEngine;
using System.Collections;

public class WolfieAdv : NCP {
	private Quaternion q;
	private Vector3 target;
	private float speed = 22;
	private bool walk;

	public override void QuestCompleteProcedure()
	{
		base.QuestCompleteProcedure();

		anim.SetBool("Walk", true);

		transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
		// The rotation is saved and reset to identity during the walk; SetTarget puts it back.
		q = transform.rotation;
		transform.rotation = Quaternion.identity;

		walk = true;
		target = new Vector3(-110, transform.position.y, transform.position.z);
		StartCoroutine(SetTarget());
	}

	public void FixedUpdate()
	{
		if(walk)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so each step moves at
			// most 22 times that step.
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}

	public IEnumerator SetTarget()
	{
		yield return new WaitForSeconds(4);

		transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
		target = new Vector3(-27, transform.position.y, transform.position.z);

		yield return new WaitForSeconds(4f);

		transform.rotation = q;
		walk = false;
		anim.SetBool("Walk", false);
		anim.SetTrigger("Idle");

		GameObject g = GameObject.Find("Food");
		g.transform.position = new Vector3(transform.position.x + 5, transform.position.y, transform.position.z);
	}
}
