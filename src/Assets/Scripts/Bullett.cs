/*
 * A projectile that flips its sprite horizontally on start. It then either moves by a fixed vector
 * toward Target or along x by direction times Speed. It destroys itself after TTL seconds, or when
 * it touches anything not in the listed tags and names.
 */
using UnityEngine;

public class Bullett : MonoBehaviour {
	[HideInInspector]
	public float direction;
	public float Speed;
	[HideInInspector]
	public float TTL;
	[HideInInspector]
	public Vector2 Target;

	private Vector2 distance;

	public AudioClip startSound;
	public AudioClip destroySound;

	public bool TorwardTarget;

	protected void Start ()
	{		
		var scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;

		// MoveTowards capped at Speed gives a step of at most Speed toward Target, applied per
		// second in Update. For example, Speed 10 with Target 4 units away moves 4 units per
		// second.
		var moveTowards = Vector2.MoveTowards(transform.position, Target, Speed);
		distance = moveTowards - (Vector2)transform.position;

		Destroy (gameObject, TTL);
	}

	public void Update()
	{
		if(TorwardTarget)
		{
			transform.Translate(distance * Time.deltaTime);
		}
		else
		{
			var distance = Vector2.zero;
			distance.x = direction * Speed * Time.deltaTime;
			transform.Translate(distance);
		}
	}

	public virtual void OnTriggerEnter2D (Collider2D coll)
	{    
		// The bullet passes through enemies, other enemy bullets, the player, exits, beepers, the
		// shop entrance and checkpoints; any other trigger destroys it.
		if(coll.gameObject.tag != "Enemy" && coll.gameObject.tag != "Finding" && coll.gameObject.tag != "EnemyBullett"
		   && coll.gameObject.tag != "Korwin" && coll.gameObject.tag != "Exit" && coll.gameObject.name != "Exit" 
		   && coll.gameObject.name != "ExitLevel" && coll.gameObject.name != "Beeper" && coll.gameObject.name != "ShoppingEnter"
		   && coll.gameObject.name != "CheckPoint"
		   )
		{
            Destroy(gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D coll){
		// Solid collisions destroy it unless the other object is tagged Enemy.
		if(coll.gameObject.tag != "Enemy")
		{
			Destroy(gameObject);
		}	
	}
}
