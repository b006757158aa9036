using UnityEngine;

namespace Assets.Scripts
{
	public class BiedronRainbow : Bullett
	{
		// Use this for initialization
		void Start () {
			// Set before base.Start(), which uses Speed for the step toward Target and TTL for the
			// destroy timer.
			Speed = 10f;
			TTL = 10f;
			base.Start();
		}
	}
}
