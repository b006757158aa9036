using UnityEngine;

public class SzczukaSonicBoom : Bullett
{
	public SzczukaSonicBoom ()
	{
	}
	private void Start() {
		base.Start();
		Vector3 transformScale = this.transform.localScale;
		transformScale.x *= -1;
		this.transform.localScale = transformScale;
	}
}
