/*
 * An emitter that builds rows of laser segments in four directions from one prefab, then turns
 * rows on and off by enabling their sprites and colliders. Start fills the twelve arrays through
 * CreateLasers. It then either runs the Shoot coroutine or, when Sequence is 0, leaves every row
 * on. Shoot alternates two timed phases, beeps at each phase change when Main is set, and restarts
 * itself. Each segment array must match its sprite and collider arrays in length, because the
 * setters index them together.
 */
using UnityEngine;
using System.Collections;

public class Laser : MonoBehaviour {

	public float ActiveTime;	
	public int RightLenght;
	public int LeftLenght;
	public int UpLenght;
	public int DownLenght;
	public AudioClip Beep;
	public bool Main = false;
	public float Sequence = 1;
	
	private GameObject[] Right;
	private GameObject[] Left;
	private GameObject[] Up;
	private GameObject[] Down;
	
	private SpriteRenderer[] RightSprite;
	private SpriteRenderer[] LeftSprite;
	private SpriteRenderer[] UpSprite;
	private SpriteRenderer[] DownSprite;	
	
	private BoxCollider2D[] RightCollider;
	private BoxCollider2D[] LeftCollider;
	private BoxCollider2D[] UpCollider;
	private BoxCollider2D[] DownCollider;
	
	private GameObject laser;
	private CameraController cam;
	
	void Start () {
		// Needs an object tagged MainCamera with a CameraController; the beep plays through its
		// audio source.
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
		laser = (GameObject)Resources.Load("Laser");

		// The first segment of each row sits 7.15 units from the emitter.
		CreateLasers(ref Right, ref RightSprite, ref RightCollider, RightLenght, 7.15f, 0);		
		CreateLasers(ref Left, ref LeftSprite, ref LeftCollider, LeftLenght, -7.15f, 0);
		CreateLasers(ref Up, ref UpSprite, ref UpCollider, UpLenght, 0, 7.15f);		
		CreateLasers(ref Down, ref DownSprite, ref DownCollider, DownLenght, 0, -7.15f);
			
		// A Sequence of 0 makes the emitter static: all four rows stay on and no coroutine runs.
		if(Sequence != 0)
			StartCoroutine(Shoot ());
		else{
			SetVertical(true);
			SetHorizontal (true);
		}
	}
	
	/// <summary>
	/// Fills the three parallel arrays through ref, one entry per segment. Each later segment is 8
	/// units further out, so deltaX 7.15 with i = 2 puts a segment at x + 23.15. Vertical segments
	/// are nudged 0.1 on x and rotated 90 degrees. A length of 0 gives empty arrays.
	/// </summary>
	void CreateLasers(ref GameObject[] Lasers, ref SpriteRenderer[] Sprites, ref BoxCollider2D[] Colliders, int Lenght, float deltaX, float deltaY){
	
		Lasers = new GameObject[Lenght];
		Sprites = new SpriteRenderer[Lenght];
		Colliders = new BoxCollider2D[Lenght];
		
		for(int i = 0; i < Lenght; ++i){

			// A nonzero deltaX marks a horizontal row; otherwise the sign of deltaY picks up or
			// down.
			if(deltaX != 0)								
				Lasers[i] = (GameObject)Instantiate(laser, new Vector3(transform.position.x + deltaX + 8 * i * Mathf.Sign(deltaX), transform.position.y, transform.position.z + 1), transform.rotation);						
			else{
				Lasers[i] = (GameObject)Instantiate(laser, new Vector3(transform.position.x + 0.1f, transform.position.y + deltaY + 8 * i * Mathf.Sign(deltaY), transform.position.z + 1), transform.rotation);
				Lasers[i].transform.Rotate (Vector3.forward * 90);
			}

			Sprites[i] = Lasers[i].GetComponent<SpriteRenderer>();
			Colliders[i] = Lasers[i].GetComponent<BoxCollider2D>();
		}
	}
	
	IEnumerator Shoot(){
	
		for(int i = 0; i < Sequence; ++i){

			// With Sequence 4 and ActiveTime 2, horizontal rows show for 2 s and vertical rows for
			// 2 s. An ActiveTime of 0 keeps horizontal on for the whole phase.
			if(ActiveTime == 0 || i < ActiveTime)
				SetActive(true);
			else
				SetActive(false);			

			yield return new WaitForSeconds(1.0f);
		}

		if(Main)
			cam.audio.PlayOneShot(Beep);
	
		// The second phase shows vertical rows and hides horizontal ones for Sequence seconds.
		for(int i = 0; i < Sequence; ++i){
			SetActive(false);
			yield return new WaitForSeconds(1.0f);
		}
		
		if(Main)
			cam.audio.PlayOneShot(Beep);
		
		StartCoroutine(Shoot ());
	}
	
	/// <summary>
	/// True shows horizontal rows and hides vertical ones, false does the reverse, so this call
	/// never shows both.
	/// </summary>
	void SetActive(bool horizontal){
	
		SetHorizontal(horizontal);
		SetVertical(!horizontal);
	}
	
	/// <summary>
	/// Despite the parameter name, this toggles the Up and Down rows.
	/// </summary>
	void SetVertical(bool horizontal){
	
		for(int i = 0; i < Up.Length; ++i){
			UpSprite[i].enabled = horizontal;
			UpCollider[i].enabled = horizontal;
		}
		
		for(int i = 0; i < Down.Length; ++i){
			DownSprite[i].enabled = horizontal;
			DownCollider[i].enabled = horizontal;
		}
	}
	
	void SetHorizontal(bool horizontal){
	
		for(int i = 0; i < Right.Length; ++i){
			RightSprite[i].enabled = horizontal;
			RightCollider[i].enabled = horizontal;
		}
		
		for(int i = 0; i < Left.Length; ++i){
			LeftSprite[i].enabled = horizontal;
			LeftCollider[i].enabled = horizontal;
		}
	}
}
