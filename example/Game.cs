// The host's part of the start: the prefabs and scenes that the scripts load by name, each made in code in
// its plainest working form (scene files are engine assets and are not written; there is no art).
using UnityEngine;

public static class Game {

	/// <summary>
	/// Order matters here. Layers are named before Prefabs runs, since Block and Shot look each
	/// layer up by name. Every prefab and scene is handed to Host before Program loads the first
	/// scene by name.
	/// </summary>
	public static void Setup () {
		Host.Reset ();
		Host.Layers ("Collision", "Obstacle", "Enemy", "DeadEnemy", "Korwin");
		// Korwin passes through dead enemies. With these two layers ignored, the physics step
		// neither pushes him out of their boxes nor sends him contact messages. His EnemyKiller is
		// also on the Korwin layer, so it stops meeting them too.
		Physics2D.IgnoreLayerCollision (LayerMask.NameToLayer ("DeadEnemy"), LayerMask.NameToLayer ("Korwin"));
		Prefabs ();
		// Each scene is given as a method that builds its objects in code. Its name is what
		// scripts and the load command use.
		Host.Scene ("MainMenu", MainMenuScene);
		Host.Scene ("SplashScreen", () => TextScreen<SplashScreen> ("Rok 2015. Polska..."));
		Host.Scene ("Level 1.1", Level11);
		Host.Scene ("Level 1.2", Level12);
		Host.Scene ("VictoryScreen", () => TextScreen<VictoryScreen> ("Zwycięstwo!"));
		Host.Scene ("Credits", CreditsScene);
		Host.Scene ("GameOver", () => Make ("GameOver", 0, 0).AddComponent<GameOver> ());
	}

	/// <summary>
	/// The parent is set first and only then the local position, so x and y are measured from the
	/// parent. With no parent they are world coordinates.
	/// </summary>
	public static GameObject Make (string name, float x, float y, Transform parent = null) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, 0);
		return g;
	}

	// A box that shows: solid, or a trigger.
	public static GameObject Block (string name, float x, float y, float width, float height, bool trigger, string tag = "Untagged", string layer = "Default") {
		GameObject g = Make (name, x, y);
		BoxCollider2D box = g.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		g.AddComponent<SpriteRenderer> ();
		g.tag = tag;
		g.layer = LayerMask.NameToLayer (layer);
		return g;
	}

	public static GameObject Ground (float x, float y, float width) {
		// The ground is two units high with its centre at y, so its top is at y + 1. Ground (45,
		// -1, 130) covers x -20 to 110 with its top at 0, where a 4-high Korwin centred at y 2
		// stands.
		return Block ("Ground", x, y, width, 2, false, "Collision", "Collision");
	}

	public static T Foe<T> (string name, float x, float y, float width, float height) where T : Enemy, new() {
		GameObject g = Block (name, x, y, width, height, false, "Enemy", "Enemy");
		g.AddComponent<Animator> ();
		T enemy = g.AddComponent<T> ();
		// Block adds no Rigidbody2D, so this body must come from adding T. The stub's AddComponent
		// adds the types named by RequireComponent. Gravity 3 matches Korwin's.
		g.rigidbody2D.gravityScale = 3;
		return enemy;
	}

	public static CameraController MainCamera (float minWidth, float maxWidth, float minHeight, float maxHeight, float size) {
		GameObject g = Make ("Main Camera", 0, 0);
		g.tag = "MainCamera";
		// There are two AudioSources. The first is the one the audio property finds, and Korwin
		// plays his jump on it. The second is kept in music.
		g.AddComponent<Camera> ().orthographicSize = size;
		g.AddComponent<AudioSource> ();
		CameraController cam = g.AddComponent<CameraController> ();
		cam.music = g.AddComponent<AudioSource> ();
		cam.minWidth = minWidth;
		cam.maxWidth = maxWidth;
		cam.minHeight = minHeight;
		cam.maxHeight = maxHeight;
		return cam;
	}

	public static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static Texture2D Picture (string name) {
		// Each call makes a new texture. Program tells whole from empty health by comparing with
		// the WholeTexture reference, so Whole and Empty must stay separate objects.
		return new Texture2D (64, 64) { name = name };
	}

	/// <summary>
	/// Enemy projectiles. The EnemyBullett tag makes Korwin take a hit on contact. A falling shot
	/// gets a body under gravity; any other is kinematic. A solid shot gets a non-trigger collider,
	/// so it sends collision messages instead of trigger ones.
	/// </summary>
	static void Shot<T> (string path, bool falls, bool solid = false) where T : Bullett, new() {
		GameObject g = Make (path, 0, 0);
		g.tag = "EnemyBullett";
		g.layer = LayerMask.NameToLayer ("Enemy");
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<Animator> ();
		g.AddComponent<Rigidbody2D> ().isKinematic = !falls;
		g.AddComponent<CircleCollider2D> ().isTrigger = !solid;
		g.AddComponent<T> ();
		Host.Prefab (path, g);
	}

	static void Prefabs () {
		// Korwin is made high above the scene; a level's camera puts him at its StartPoint.
		GameObject korwin = Block ("Korwin", 0, 100, 2, 4, false, "Korwin", "Korwin");
		korwin.AddComponent<Rigidbody2D> ().gravityScale = 3;
		korwin.AddComponent<Korwin> ().Jump = Clip ("Jump");
		// Under his feet, clear of the ground he stands on: only a fall meets an enemy with it.
		Block ("EnemyKiller", 0, 97.65f, 1.6f, 0.5f, true, "Untagged", "Korwin").AddComponent<EnemyKiller> ().transform.parent = korwin.transform;
		Host.Prefab ("Korwin", korwin);

		GameObject bullet = Block ("KorwinBullett", 0, 0, 1, 0.4f, false, "Bullett", "Korwin");
		// Being kinematic, the player's shot is never pulled by gravity.
		bullet.AddComponent<Rigidbody2D> ().isKinematic = true;
		bullet.AddComponent<KorwinBullett> ();
		Host.Prefab ("KorwinBullett", bullet);

		// Program reads the key labels back by name with KeyLabel dropped, so GreenKeyLabel prints
		// as Green.
		GameObject panel = Make ("Information Panel", 0, 0);
		InformationPanel info = panel.AddComponent<InformationPanel> ();
		info.WholeTexture = Picture ("Whole");
		info.EmptyTexture = Picture ("Empty");
		Make ("FindingsCount", 0.9f, 0, panel.transform).AddComponent<GUIText> ();
		Make ("LivesCount", 0.8f, 0, panel.transform).AddComponent<GUIText> ();
		foreach (string label in new[] { "GreenKeyLabel", "YellowKeyLabel", "BlueKeyLabel", "RedKeyLabel" }) {
			Make (label, 0.5f, 0, panel.transform).AddComponent<GUITexture> ();
		}
		// There are ten health slots, 0.03 apart, from x 0 to 0.27 of the screen width. Program
		// counts the enabled ones as the health maximum.
		for (int i = 0; i < 10; i++) {
			Make ("Health" + i, 0.03f * i, 0, panel.transform).AddComponent<GUITexture> ();
		}
		Host.Prefab ("Information Panel", panel);

		foreach (string name in new[] { "Puff", "Blood", "LoadingScreen" }) {
			GameObject g = Make (name, 0, 0);
			g.AddComponent<SpriteRenderer> ();
			Host.Prefab (name, g);
		}
		Host.Prefab ("Audio/HeadShot", Clip ("HeadShot"));
		Host.Prefab ("HealthBar", Picture ("HealthBar"));
		Host.Prefab ("KorwinHead/Korwin", Picture ("KorwinHead"));
		Host.Prefab ("Laser", Block ("Laser", 0, 0, 8, 1, true, "Enemy", "Enemy"));
		GameObject elevator = Block ("Elevator", 0, 0, 6, 1, false, "Collision", "Collision");
		// The solid box is 1 high and centred on the elevator, so its top is at +0.5. This trigger
		// is the same size centred one unit up, so it spans +0.5 to +1.5, the space where a rider
		// stands. The solid box is added first, so GetComponent<Collider2D> finds it.
		BoxCollider2D rider = elevator.AddComponent<BoxCollider2D> ();
		rider.isTrigger = true;
		rider.size = new Vector2 (6, 1);
		rider.center = new Vector2 (0, 1);
		elevator.AddComponent<Animator> ().enabled = false;
		elevator.AddComponent<Elevator> ();
		Host.Prefab ("Elevator", elevator);

		// Bottle, dynamite and grenade fall, and only the grenade is solid.
		Shot<NowakZegarek> ("NowakZegarek", false);
		Shot<NiesiolowskiBullett> ("NiesiolowskiBullett", false);
		Shot<Assets.Scripts.BiedronRainbow> ("BiedronRainbow", false);
		Shot<SzczukaSonicBoom> ("SzczukaSonicBoom", false);
		Shot<JaruzelskiBullett> ("JaruzelskiBullet", false);
		Shot<KwasniewskiBottle> ("KwasniewskiBottle", true);
		Shot<MacierewiczDynamite> ("MacierewiczDynamite", true);
		Shot<TuskGrenade> ("TuskGrenade", true, true);

		Host.Prefab ("Enemy/Kalisz", Foe<Kalisz> ("Kalisz", 0, 0, 2, 3).gameObject);
		Kiszczak kiszczak = Foe<Kiszczak> ("Kiszczak", 0, 0, 2, 4);
		kiszczak.ShieldHit = Clip ("ShieldHit");
		Host.Prefab ("Enemy/Kiszczak", kiszczak.gameObject);
		Jaruzelski jaruzelski = Foe<Jaruzelski> ("Jaruzelski", 0, 0, 2, 4);
		// These values go into the Jaruzelski prefab, so the copy Level 1.2 makes starts with
		// them.
		jaruzelski.health = 10;
		jaruzelski.Speed = 10;
		jaruzelski.ShootCounter = 3;
		jaruzelski.TimeBetwenShoot = 1;
		jaruzelski.BullettTTL = 4;
		jaruzelski.BullettSpeed = 10;
		jaruzelski.ShootSound = Clip ("Shoot");
		jaruzelski.CallZomoSound = Clip ("Zomo");
		Host.Prefab ("Enemy/Jaruzelski", jaruzelski.gameObject);
		Host.Prefab ("Moher", Foe<Moher> ("Moher", 0, 0, 2, 3).gameObject);
	}

	static void MainMenuScene () {
		// Three stations stand 100 apart on one ground that spans x -30 to 230 with its top at 0:
		// Main at 0, SelectLevel at 100 and SelectDificulty at 200. Each station has a door 7 to
		// either side, and the camera ranges from -10 to 210.
		MainCamera (-10, 210, 5, 5, 10);
		Make ("Menu", 0, 0).AddComponent<MainMenu> ();
		Ground (100, -1, 260);
		Make ("StartPoint", 0, 2);
		Make ("Main", 0, 0);
		Make ("SelectLevel", 100, 0);
		Make ("SelectDificulty", 200, 0);
		string[] doors = { "NewGameDoor", "SelectLevelDoor", "MainMenuDoor", "PISDoor", "HardDoor", "ExitGameDoor" };
		float[] places = { -7, 7, 93, 107, 193, 207 };
		// doors and places pair by index, so both arrays must keep the same length and order.
		for (int i = 0; i < doors.Length; i++) {
			Block (doors[i], places[i], 2, 2, 4, true).AddComponent<MainMenuDoor> ();
		}
	}

	static void TextScreen<T> (string text) where T : MonoBehaviour, new() {
		Make ("Text", 0, 0).AddComponent<TextMesh> ().text = text;
		// The controller object is named after T, for example SplashScreen.
		GameObject g = Make (typeof(T).Name, 0, 0);
		g.AddComponent<AudioSource> ();
		g.AddComponent<T> ();
	}

	static void CreditsScene () {
		// This scene gets only a bare tagged camera, without the CameraController that MainCamera
		// adds for play scenes.
		GameObject cam = Make ("Main Camera", 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		Make ("Credits", 0, 0).AddComponent<Credits> ();
	}

	// The score screen sits 40 above the Exit; Korwin lands 12 left of it and 5 below.
	static void Exit (float x, float y) {
		GameObject exit = Block ("Exit", x, y, 2, 4, true);
		exit.AddComponent<Exit> ().shoot = Clip ("Shoot");
		// The score screen is parented to the exit, so Exit (90, 2) puts it at (90, 42).
		Transform score = Make ("ScoreScreen", 0, 40, exit.transform).transform;
		foreach (string name in new[] { "KillsCount", "CoinsCount", "AccuracyCount", "HeadShotsCount", "DeadCount", "LevelTime", "TotalTime", "TotalShotsCount" }) {
			// Each score line starts empty, so Program prints none of them until a script fills
			// the text.
			Make (name, 0, 0, score).AddComponent<TextMesh> ().text = "";
		}
	}

	static void Level (float startX, float startY, float quoteX) {
		Make ("StartPoint", startX, startY);
		// Korwin.Dead moves the camera to this quote's x and y, so a death shows it at height 80,
		// far above the play area. Its text starts empty.
		GameObject quote = Make ("BetwenDeaths", quoteX, 80);
		quote.AddComponent<TextMesh> ().text = "";
		quote.AddComponent<BetwenDeaths> ();
	}

	static void Level11 () {
		// Level 1.1 is one straight run. The ground spans x -20 to 110 with its top at 0, and the
		// start at (0, 2) stands Korwin on it.
		MainCamera (0, 100, 5, 45, 10);
		Ground (45, -1, 130);
		Level (0, 2, 45);
		Transform background = Make ("Background", 0, 5).transform;
		for (int i = 1; i <= 3; i++) {
			Make ("BG" + i, 0, 0, background);
		}
		string[] findings = { "Coin", "Live", "Health", "Bullett" };
		for (int i = 0; i < findings.Length; i++) {
			// Pickups sit at x 5, 8, 11 and 14, and Korwin's TakeFinding tells them apart by these
			// exact names.
			Block (findings[i], 5 + 3 * i, 2, 1, 1, true, "Finding");
		}
		Block ("GreenKey", 17, 2, 1, 1, true).AddComponent<Key> ().color = "Green";
		// The door spans y 0 to 6 across the way. Korwin calls its tryOpen when he collides with
		// it.
		Block ("GreenDoor", 22, 3, 1, 6, false).AddComponent<Door> ().color = "Green";
		// A 3-high foe at y 1.5 has its bottom on the ground's top at 0.
		Foe<Kalisz> ("Kalisz", 40, 1.5f, 2, 3);
		Nowak nowak = Foe<Nowak> ("Nowak", 60, 1.5f, 2, 3);
		nowak.ShootCounter = 2;
		nowak.ShootSound = Clip ("Shoot");
		Exit (90, 2);
		// The score area's floor has its top at 35, and ExitLevel, 4 high at y 37, stands on it.
		Block ("ScoreGround", 90, 34, 40, 2, false, "Collision", "Collision");
		Block ("ExitLevel", 86, 37, 2, 4, true).AddComponent<ExitLevel> ();
	}

	static void Level12 () {
		// Both camera ranges are 0, so the camera stays fixed, and size 32 frames the level.
		MainCamera (0, 0, 0, 0, 32);
		Ground (0, -11, 100);
		// The ledge's top is at 6.6, so Jaruzelski, 4 high and placed at y 8.6, starts resting on
		// it.
		Block ("Ledge", 40, 5.6f, 10, 2, false, "Collision", "Collision");
		// A start at (-20, -8) puts a 4-high Korwin's feet at -10, the ground's top.
		Level (-20, -8, 0);
		Exit (0, -8);
		Block ("ScoreGround", 0, 24, 40, 2, false, "Collision", "Collision");
		Block ("ExitLevel", -4, 27, 2, 4, true).AddComponent<ExitLevel> ();
		// This foe is built from the prefab made in Prefabs, so it carries the health, speed and
		// shooting settings set there.
		Object.Instantiate (Resources.Load ("Enemy/Jaruzelski"), new Vector3 (40, 8.6f, 0), Quaternion.identity);
	}
}
