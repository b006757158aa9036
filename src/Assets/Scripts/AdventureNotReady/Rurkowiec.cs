/*
 * On quest completion, loads the Elevator prefab, sets it to auto-start with a distance of -60 on
 * x, and starts Shoot. Shoot loops forever: it plays the Shoot animation, spawns a bubble 3 units
 * to the left and destroys it after 5 s.
 */
using UnityEngine;
using System.Collections;

namespace Assets.Scripts.Adventure
{
	public class RurkowiecAdv: NCP {
		private Elevator bubble;

		public override void QuestCompleteProcedure()
		{
			base.QuestCompleteProcedure();

			bubble = ((GameObject)Resources.Load("Elevator")).GetComponent<Elevator>();
			bubble.AutoStart = true;
			bubble.Distance = new Vector2(-60, 0);
			StartCoroutine(Shoot());


		}

		private IEnumerator Shoot()
		{
			yield return new WaitForSeconds(1f);
			anim.SetTrigger("Shoot");
			
			yield return new WaitForSeconds(0.7f);

			var bub = (Elevator)Instantiate(bubble, new Vector3(transform.position.x - 3, transform.position.y, transform.position.z), Quaternion.identity);
			bub.GetComponent<Animator>().enabled = true;
			Destroy(bub.gameObject, 5);


			yield return new WaitForSeconds(3f);

			// Each cycle waits 1 + 0.7 + 3 = 4.7 s before starting itself again.
			StartCoroutine(Shoot());
		}
	}
}
