using UnityEngine;

public class Palikot : Boss {

	// Use this for initialization
	void Start () {
		LoadTexture ();
		base.Start ();
		dir = -1;
		InitExit ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!Dead) {
			Walk ();
		}
	}

	public override void BullettHit(GameObject bullett) {
		base.BullettHit (bullett);
		if (Dead) {
			SetExit ();
		}
	}
}
