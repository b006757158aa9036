/*
 * A bottle projectile that only forwards Start and Update to Bullett.
 */
using UnityEngine;

public class KwasniewskiBottle : Bullett {

	private void Start () {
		base.Start ();
	}

	private void Update () {
		base.Update ();
	}
}
