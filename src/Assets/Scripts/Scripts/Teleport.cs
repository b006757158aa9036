/*
 * Paired teleporter: tryTeleport moves Korwin to the partner's position, keeping Korwin's z, and
 * Enemy-tagged objects entering the trigger land 5 units below the partner. Either way the partner
 * refuses Korwin until a non-trigger collider leaves it, so Korwin cannot bounce straight back.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {
	public Teleport otherTeleport;
	public bool allowTeleport = true;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other){
        if (other.gameObject.tag == "Enemy"){
        	other.gameObject.transform.position = new Vector2(otherTeleport.transform.position.x, otherTeleport.transform.position.y-5);
			otherTeleport.allowTeleport = false;
        }
    }
	
	public void tryTeleport(Korwin korwin){
		if(allowTeleport){
			Vector3 position = new Vector3(otherTeleport.transform.position.x, otherTeleport.transform.position.y, korwin.transform.position.z);
			korwin.Teleport(position);
			otherTeleport.allowTeleport = false;
		}	
	}
	
	void OnTriggerExit2D(Collider2D other){
		if(!other.isTrigger){
			allowTeleport = true;
		}
	}
}
