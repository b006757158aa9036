/*
 * Moves this object right at 30 units per second while any touch that has not ended lies over its
 * own GUI texture.
 */
using UnityEngine;

public class AndroidInput : MonoBehaviour {
	
	public GUITexture button1;
	public GUITexture button2;
	
	void Start() {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		foreach (Touch t in Input.touches) {
			if( guiTexture.HitTest(t.position) && t.phase != TouchPhase.Ended)
			{
				transform.Translate (Vector3.right * 30 * Time.smoothDeltaTime);
			}
		}
	}
	
}
