/*
 * A Bullett that sets Speed to 10 after the base Start runs.
 */
using UnityEngine;

public class NowakZegarek : Bullett {

	private void Start () {
		base.Start ();
		Speed = 10f;
	}
}
