/*
 * Boss bullet that travels toward Target. On arrival it plays its explode animation and keeps
 * growing its circle collider, so the blast area widens each frame.
 */
using UnityEngine;

[RequireComponent(typeof(CircleCollider2D))]
public class JaruzelskiBullett : Bullett {

	CircleCollider2D circle;
	Animator anim;

	bool TargetHitted;

	float speed = 6;

	// Use this for initialization
	void Start () {
		base.Start ();
		circle = GetComponent<CircleCollider2D> ();
		anim = GetComponent<Animator> ();
		Speed = speed;
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
		if (!TargetHitted)
		{
			// This holds only once the bullet sits on Target; otherwise MoveTowards returns a
			// different point.
			if (((Vector2)transform.position) == Vector2.MoveTowards(transform.position, Target, speed))
			{
				TargetHitted = true;
				anim.SetTrigger("Explode");
				Destroy(this, 0.5f);
			}
		}
		if (TargetHitted)
		{
			circle.radius += Time.deltaTime * 2;
		}
	}
}
