/*
 * Spike trap that removes itself on Easy difficulty and otherwise cycles between down and raised
 * on a coroutine that restarts itself. The enter and exit trigger handlers hold the korwin
 * reference only while the Korwin-tagged object overlaps, and each physics step it stays inside
 * while the trap is raised calls Hit on it.
 */
using UnityEngine;
using System.Collections;

public class SmalSpikes : MonoBehaviour {
	public Animator anim;
	public float DownTime = 3.0f;
	public float UpTime = 3.0f;
	public float initDelay = 0.0f;
	
	private bool Down = true;
	private Korwin korwin;

	void Start () {
		Korwin korwin = GameObject.FindGameObjectWithTag("Korwin").GetComponent<Korwin>();
		if(korwin.Dificulty == Korwin.DificultyLevel.Easy) {
			Object.Destroy(this.gameObject);
		}
		
	    anim = GetComponent<Animator> ();
		anim.SetBool ("Down", Down);
		StartCoroutine(UpDown(initDelay)); 
	}	
	
	/// <summary>
	/// Each pass first sends the current flag to the animator and flips the flag 0.1 s later, then
	/// does the same after UpTime. The flag ends where it began, and a fresh pass starts with no
	/// extra delay.
	/// </summary>
	IEnumerator UpDown(float delay) {
		yield return new WaitForSeconds(DownTime + delay);
		anim.SetBool ("Down", Down);		
		
		yield return new WaitForSeconds(0.1f);
		Down = !Down;
		
		yield return new WaitForSeconds(UpTime);
		anim.SetBool ("Down", Down);		
		
		yield return new WaitForSeconds(0.1f);
		Down = !Down;
		StartCoroutine(UpDown(0)); 
	
	}
	void OnTriggerEnter2D(Collider2D coll) {
	
		if(coll.gameObject.tag == "Korwin"){
			korwin = coll.gameObject.GetComponent<Korwin>();
		}
	}
	
	void OnTriggerStay2D(Collider2D coll) {
	
		if(!Down && korwin != null) {
			korwin.Hit();
		}
		
		coll.name = "dupa";
	
	}
	
	void OnTriggerExit2D(Collider2D other) {
		if(other.gameObject.tag == "Korwin"){
			korwin = null;
		}
	}
}
