/*
 * Runs a non-player character's dialogue. Meet picks one of four line tables by quest state and
 * starts displayTable, which types each line out character by character. Whenever Active is set,
 * OnGUI draws a box, the speaker's head and the current text. FireDown and EscapeDown are set from
 * outside and are read by the coroutine to skip typing, advance, or end the dialogue. Handing over
 * the item named QuestItem completes the quest once: the item is destroyed, the reward is placed
 * beside the character and the virtual QuestCompleteProcedure runs for subclasses.
 */
using Assets.Scripts.Adventure;
using UnityEngine;
using System.Collections;

public class NCP : MonoBehaviour {
	public Texture2D Head;
	public string QuestItem;
	public NCP NCPToActivate;
	public GameObject Reward;

	private CameraController cam;
	private float headWidth;
	private float headHeight;
	private float korwinHeadWidth;
	private float korwinHeadHeight;
	private Texture2D KorwinHead;

	private Korwin korwin;

	protected Animator anim;

	[HideInInspector]
	public bool FireDown;

	[HideInInspector]
	public bool EscapeDown;

	public string[] BeforeQuest;
	public string[] StartQuest;
	public string[] QuestComplete;
	public string[] AfterQuest;

	public bool ConditionsForStartQuestMeeted;

	private bool done;	
	public bool Active;	
	private string currentText;
	private Texture2D currentTexture;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.SetTrigger("Idle");

		KorwinHead = Resources.LoadAll<Texture2D>("KorwinHead")[0];

		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
		
		currentTexture = Head;
		headHeight = Head.height;
		headWidth = Head.width;
		korwinHeadHeight = KorwinHead.height;
		korwinHeadWidth = KorwinHead.width;

		// Shrinks by 10% per pass, keeping aspect ratio, until the head fits within a fifth of the
		// screen height and a tenth of its width. For example, a 200-pixel-high head on a
		// 720-pixel screen (limit 144) goes 180, 162, 145.8, 131.2, assuming its width already
		// fits.
		while(korwinHeadHeight > Screen.height /5 || korwinHeadWidth > Screen.width * 0.1f )
		{
			korwinHeadHeight *= 0.9f;
			korwinHeadWidth *= 0.9f;
		}
		
		while(headHeight > Screen.height /5 || headWidth > Screen.width * 0.1f )
		{
			headHeight *= 0.9f;
			headWidth *= 0.9f;
		}
	}

	/// <summary>
	/// Sets Active and unlocks the quest start on NCPToActivate before choosing a table. Each call
	/// starts a new coroutine.
	/// </summary>
	public void Meet(GameObject item)
	{
		Active = true;
		if(NCPToActivate)
		{
			NCPToActivate.ConditionsForStartQuestMeeted = true;
		}

		if(done)
		{
			StartCoroutine(displayTable(AfterQuest));
		}
		else
		{
			// item may be null, and a match is by GameObject name, so the item's name must equal
			// QuestItem exactly.
			if(item && item.name == QuestItem)
			{
				StartCoroutine(displayTable(QuestComplete));
				Destroy(item);
				
				if(Reward)
				{
					korwin = GameObject.FindGameObjectWithTag("Korwin").GetComponent<Korwin>();
					// way is +1 when the player stands to the right, so the reward lands 5 units
					// toward the player, at z -1.
					int way = -1;
					if(korwin.transform.position.x > transform.position.x)
					{
						way = 1;
					}
					Reward.transform.position = new Vector3(transform.position.x + 5 * way, transform.position.y, -1);
				}
				QuestCompleteProcedure();
				// Once done is set, every later meeting shows AfterQuest.
				done = true;
			}
			else if(ConditionsForStartQuestMeeted)
			{
				StartCoroutine(displayTable(StartQuest));
			}
			else
			{
				StartCoroutine(displayTable(BeforeQuest));
			}
		}
	}

	public virtual void QuestCompleteProcedure()
	{
		
	}

	/// <summary>
	/// Speakers alternate starting with Head: currentTexture is set to KorwinHead first and flipped
	/// before each entry, so the first entry shows Head, the second KorwinHead, and so on.
	/// </summary>
	IEnumerator displayTable(string[] table)
	{		
		currentTexture = KorwinHead;
		foreach (var s in table)
		{			
			if(currentTexture == KorwinHead)
			{
				currentTexture = Head;
			}
			else
			{
				currentTexture = KorwinHead;
			}

			currentText = "";
			
			// Appends one character every 0.05 s. A FireDown during typing is consumed and shows
			// the whole entry at once.
			foreach (char c in s)
			{
				if(FireDown)
				{
					FireDown = false;
					currentText = s;
					break;
				}

				yield return new WaitForSeconds(0.05f);
				currentText += c;
			}
			
			// Polls for FireDown every half second, so advancing can lag by up to 0.5 s.
			while(!FireDown)
			{
				yield return new WaitForSeconds(0.5f);
			}

			// EscapeDown ends the whole dialogue, but it is checked only after a FireDown arrives.
			if(EscapeDown)
			{
				break;
			}
			FireDown = false;
		}
		// Clearing Active hides the dialogue box drawn by OnGUI.
		Active = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		if(Active)
		{
			GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.23f), "");
			GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.23f), "");
			GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.23f), "");
			GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.23f), "");
			GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.23f), "");

			// Picks the precomputed scaled size matching whichever head texture is current.
			GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.06f, currentTexture == KorwinHead ? korwinHeadWidth : headWidth, currentTexture == KorwinHead ? korwinHeadHeight : headHeight), currentTexture);

			GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.1f, Screen.width * 0.7f , Screen.height /5), currentText);
		}
	}
}
