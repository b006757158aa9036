/*
 * Completing this quest sets the speed of the Elevator on the object named ElevatorSzczuka to 10.
 */
using UnityEngine;

namespace Assets.Scripts.Adventure
{
	public class SzczukaAdv : NCP {

		public override void QuestCompleteProcedure()
		{
			base.QuestCompleteProcedure();

			var bubble = GameObject.Find("ElevatorSzczuka").GetComponent<Elevator>();
			bubble.speed = 10;
		}
	}
}
