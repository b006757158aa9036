/*
 * Cycles a background forever between a clear phase and a foggy phase. The clear phase shows the
 * light sky, the people, the crosses in place and a random set of lightning sprites for NoFogTime
 * seconds. The foggy phase hides these, shows the dark sky and fog, and moves the crosses to (0,
 * 100) for FogTime seconds, then plays a random thunder clip through the camera's audio. Meanwhile
 * Update keeps the fog 3.5 units right of the player while the player is within 35 units of y 0
 * and the camera has not stopped movement.
 */
using Assets.Scripts.Adventure;
using UnityEngine;
using System.Collections;

public class BackgroundDeadCity : MonoBehaviour {
	public float FogTime = 3f;
	public float NoFogTime = 1f;
	public GameObject SkyDark;
	public GameObject SkyLight;
	public GameObject Fog;
	public GameObject People;
	public GameObject Crosses;
	public SpriteRenderer Lighting1;
	public SpriteRenderer Lighting2;
	public SpriteRenderer Lighting3;
	public SpriteRenderer Lighting4;

	private CameraController cam;
	private SpriteRenderer FogSprite;
	private SpriteRenderer SkyDarkSprite;
	private SpriteRenderer SkyLightSprite;
	private MeshRenderer PeopleSprite;
	private Vector3 CrossesPosition;

	public AudioClip[] Thunder;

	private Vector3 pos;

	// Use this for initialization
	void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
		FogSprite = Fog.GetComponent<SpriteRenderer>();
		PeopleSprite = People.GetComponent<MeshRenderer>();
		SkyDarkSprite = SkyDark.GetComponent<SpriteRenderer>();
		SkyLightSprite = SkyLight.GetComponent<SpriteRenderer>();
		CrossesPosition = Crosses.transform.position;

		// ApplyDificulty reads cam.korwin only at the end of the first frame, while SetZAxis
		// begins immediately with the clear phase.
		StartCoroutine(ApplyDificulty());
		StartCoroutine(SetZAxis());
	}

	private IEnumerator ApplyDificulty()
	{
		yield return new WaitForEndOfFrame();

		// Every difficulty level sets the same 3 s of fog and 1 s of clear sky.
		if(cam.korwin.Dificulty == Korwin.DificultyLevel.Easy)
		{
			FogTime = 3f;
			NoFogTime = 1f;
		}
		else if(cam.korwin.Dificulty == Korwin.DificultyLevel.Normal)
		{
			FogTime = 3f;
			NoFogTime = 1f;
		}
		else
		{
			FogTime = 3f;
			NoFogTime = 1f;
		}
	}

	private IEnumerator SetZAxis()
	{
		SkyDarkSprite.enabled = false;
		SkyLightSprite.enabled = true;
		PeopleSprite.enabled = true;
		Crosses.transform.position = CrossesPosition;

		FogSprite.enabled = false; 
		// Each lightning sprite turns on with a 30% chance; if none comes up, the first is forced
		// on, so at least one always shows.
		Lighting1.enabled = Random.value > 0.7f;
		Lighting2.enabled = Random.value > 0.7f;
		Lighting3.enabled = Random.value > 0.7f;
		Lighting4.enabled = Random.value > 0.7f;

		if(!Lighting1.enabled && !Lighting2.enabled && !Lighting3.enabled && !Lighting4.enabled)
		{
			Lighting1.enabled = true;
		}
		
		yield return new WaitForSeconds(NoFogTime);
		
		SkyDarkSprite.enabled = true;
		SkyLightSprite.enabled = false;
		PeopleSprite.enabled = false;
		FogSprite.enabled = true;

		// The Vector2 converts with z 0, so the crosses also lose their stored depth until the
		// next clear phase restores it.
		Crosses.transform.position = new Vector2(0, 100f);

		Lighting1.enabled = false;
		Lighting2.enabled = false;
		Lighting3.enabled = false;
		Lighting4.enabled = false;
		
		yield return new WaitForSeconds(FogTime);

		// The int overload excludes the upper bound, so any of the Thunder clips can be chosen.
		int rand = Random.Range(0, Thunder.Length);
		cam.audio.PlayOneShot(Thunder[rand]);
		
		yield return new WaitForSeconds(0);
		// Restarts itself as a new coroutine, so the cycle runs as long as the object lives.
		StartCoroutine(SetZAxis());
		
	}

	void Update ()
	{
		pos = new Vector3(cam.korwin.transform.position.x + 3.5f, cam.korwin.transform.position.y, Fog.transform.position.z);
		
		if(pos.y > -35 && pos.y < 35 && !cam.StopMovement)
		{
			Fog.transform.position = pos;
		}
	}
}
