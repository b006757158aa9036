/*
 * Keeps the HUD in step with Korwin's coin count, lives, collected key colours and health pips.
 * Init must run before anything else, because it looks up every HUD object by name in the scene
 * and then fills the counters, key icons and pips. SetKeysOnPanel and SetHealth can be called
 * again later to refresh; a Key pickup adds itself to KeyList and then calls SetKeysOnPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class InformationPanel : MonoBehaviour {

	[HideInInspector]
	public GUIText FindingsCount;

	[HideInInspector]
	public GUIText LivesCount;

	[HideInInspector]
	public GUITexture GreenKey;
	[HideInInspector]
	public GUITexture YellowKey;
	[HideInInspector]
	public GUITexture BlueKey;
	[HideInInspector]
	public GUITexture RedKey;

	public Texture2D WholeTexture;
	public Texture2D EmptyTexture;

	[HideInInspector]
	public GUITexture[] HealthTab;

	[HideInInspector]
	public List<Key> KeyList = new List<Key>();
	
	internal void SetKeysOnPanel ()
	{
		// All icons are hidden first, so an icon shows only while a key of that colour is still in
		// KeyList.
		GreenKey.enabled = false;
		RedKey.enabled = false;
		BlueKey.enabled = false;
		YellowKey.enabled = false;
		foreach (var item in KeyList)
		{
			// Duplicate or unknown colours change nothing beyond these four icons.
			if (item.color == "Green") {
				GreenKey.enabled = true;
			} 
			if (item.color == "Blue") {
				BlueKey.enabled = true;
			} 
			if (item.color == "Yellow") {
				YellowKey.enabled = true;
			} 			
			if (item.color == "Red") {
				RedKey.enabled = true;
			} 
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	internal void Init (Korwin korwin)
	{
		GreenKey = GameObject.Find("GreenKeyLabel").GetComponent<GUITexture>();
		YellowKey = GameObject.Find("YellowKeyLabel").GetComponent<GUITexture>();
		BlueKey = GameObject.Find("BlueKeyLabel").GetComponent<GUITexture>();
		RedKey = GameObject.Find("RedKeyLabel").GetComponent<GUITexture>();
		FindingsCount = GameObject.Find ("FindingsCount").GetComponent<GUIText> ();
		FindingsCount.text = korwin.Coins.ToString ();
		LivesCount = GameObject.Find ("LivesCount").GetComponent<GUIText> ();
		LivesCount.text = korwin.Lives.ToString ();

		SetKeysOnPanel ();

		HealthTab = new GUITexture[10];
		for (int i = 0; i < 10; i ++)
		{
			// Expects ten scene objects named Health0 through Health9.
			HealthTab[i] = GameObject.Find ("Health" + i).GetComponent<GUITexture>();
		}
		SetHealth (korwin);
	}

	public void SetHealth(Korwin korwin)
	{
		// Pip i is hidden when it lies beyond maxHealt, drawn empty when it lies beyond Health,
		// and drawn full otherwise. For example, maxHealt 5 and Health 3 give pips 0–2 full, 3–4
		// empty and 5–9 hidden.
		for (int i = 9; i > -1; i --)
		{
			// Re-enabling every pip first undoes an earlier hide after maxHealt has grown.
			HealthTab[i].enabled = true;
			if (i > korwin.maxHealt - 1)
			{
				HealthTab[i].enabled = false;
			}
			else if (i > korwin.Health - 1)
			{
				HealthTab[i].texture = EmptyTexture;
			}
			else
			{
				HealthTab[i].texture = WholeTexture;
			}
		}
	}
}
