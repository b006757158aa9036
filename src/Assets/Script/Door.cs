using UnityEngine;

public class Door : MonoBehaviour {

	public string color;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool tryOpen(InformationPanel info){
		foreach(Key k in info.KeyList){
			if (color == k.color){
				// Returns straight after Remove, so the foreach never moves on over the changed
				// list. Only the first matching key is spent.
				info.KeyList.Remove(k);
				info.SetKeysOnPanel();
				Destroy(this.gameObject);
				
				return true;
			}
		}
		return false;
	}
	
}
