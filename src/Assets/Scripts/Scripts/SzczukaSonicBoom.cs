/*
 * Projectile that mirrors its own sprite horizontally after the base setup.
 */
using UnityEngine;

public class SzczukaSonicBoom : Bullett
{
	private void Start() {
		base.Start();
		Vector3 transformScale = this.transform.localScale;
		transformScale.x *= -1;
		this.transform.localScale = transformScale;
	}
}
