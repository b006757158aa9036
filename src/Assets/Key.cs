using UnityEngine;

public class Key : MonoBehaviour {

	public string color;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Korwin")
		{
			Korwin korwin = other.gameObject.GetComponent<Korwin>();
			korwin.informationPanel.KeyList.Add(this);
			korwin.informationPanel.SetKeysOnPanel();
			// The key is moved far away rather than destroyed, so the Key held in KeyList remains
			// a valid reference.
			transform.Translate(new Vector3(-100, -100, 100));
		}
	}
}
