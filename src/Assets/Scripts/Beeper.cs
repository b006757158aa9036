/*
 * Plays the beep clip every Time seconds through the camera's audio while the object tagged Korwin
 * is inside this trigger. The loop runs from Start regardless; only the sound depends on Enabled.
 */
using UnityEngine;
using System.Collections;

public class Beeper : MonoBehaviour {

	private CameraController cam;
	public float Time;
	public bool Enabled;
	public AudioClip beep;

	// Use this for initialization
	void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
		StartCoroutine(Beep());
	}

	private IEnumerator Beep()
	{
		if(Enabled)
		{
			cam.audio.PlayOneShot(beep);
		}

		yield return new WaitForSeconds(Time);

		StartCoroutine(Beep());
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Korwin")
		{
			Enabled = true;
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "Korwin")
		{
			Enabled = false;
		}
	}
}
