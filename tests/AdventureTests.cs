using System.Linq;
using Assets.Scripts.Adventure;
using UnityEngine;
using Xunit;

public class AdventureTests : Checked {
	static T Npc<T> (string name, float x, string item) where T : NCP, new() {
		GameObject g = Game.Block (name, x, 2, 4, 4, true);
		g.AddComponent<Animator> ();
		T ncp = g.AddComponent<T> ();
		ncp.Head = new Texture2D (600, 600);
		ncp.QuestItem = item;
		ncp.BeforeQuest = new[] { "Dzień dobry, panie Januszu", "Idź" };
		ncp.StartQuest = new[] { "Przynieś" };
		ncp.QuestComplete = new[] { "Dzięki" };
		ncp.AfterQuest = new[] { "Cześć" };
		return ncp;
	}

	static bool Says (string text) {
		return Host.Drawn.Exists (d => d.kind == "Label" && d.text == text);
	}

	// The first letters of a line, still being typed in.
	static bool Typing () {
		return Host.Drawn.Exists (d => d.kind == "Label" && d.text.Length > 0 && d.text.Length < 5);
	}

	[Fact]
	public void TalkShowsLinesOneByOneFireSkipsEscapeEnds () {
		Korwin korwin = Play.Level ();
		NCP ncp = Npc<NCP> ("Rurkowiec", 0, "Rura");
		Host.Step ();
		Play.Press ("Fire");
		Assert.True (ncp.Active);
		Assert.True (Typing ());
		Play.Press ("Fire");
		Assert.True (Says ("Dzień dobry, panie Januszu"));
		Play.Press ("Fire", 0.8f);
		Assert.True (Says ("Idź"));
		Assert.Equal (0, korwin.BulletCount);
		Play.Press ("Escape");
		Play.Click ("Resume");
		Host.Run (0.6f);
		Assert.False (ncp.Active);
		Play.Press ("Fire");
		Assert.True (Typing ());
		Play.Press ("Fire");
		Play.Press ("Fire", 0.8f);
		Assert.True (Says ("Idź"));
	}

	[Fact]
	public void QuestItemCompletesTheQuestAndEachNpcDoesItsPart () {
		Korwin korwin = Play.Level ();
		SzczukaAdv szczuka = Npc<SzczukaAdv> ("Szczuka", 12, "Book");
		WolfieAdv wolfie = Npc<WolfieAdv> ("Wolfie", 40, "Bone");
		RurkowiecAdv rurkowiec = Npc<RurkowiecAdv> ("Rurkowiec", 60, "Rura");
		szczuka.NCPToActivate = wolfie;
		szczuka.Reward = Game.Make ("Reward", 0, -50);
		Game.Block ("Book", 3, 2, 1, 1, true, "Item");
		Elevator lift = ((GameObject)Object.Instantiate (Resources.Load ("Elevator"), new Vector3 (0, 30, 0), Quaternion.identity)).GetComponent<Elevator> ();
		lift.name = "ElevatorSzczuka";
		lift.speed = 0;
		GameObject food = Game.Make ("Food", 0, 60);
		Play.Walk (1, 1.2f);
		Play.Press ("Fire");
		Assert.Null (GameObject.Find ("Book"));
		Assert.Equal (new Vector2 (7, 2), (Vector2)szczuka.Reward.transform.position);
		Assert.True (wolfie.ConditionsForStartQuestMeeted);
		Assert.Equal (10, lift.speed);
		wolfie.Meet (Game.Make ("Bone", 0, 0));
		rurkowiec.Meet (Game.Make ("Rura", 0, 0));
		Host.Run (2);
		Assert.True (wolfie.transform.position.x < 0);
		Assert.Single (Object.FindObjectsOfType<Elevator> (), e => e.GetComponent<Animator> ().enabled);
		Host.Run (6.5f);
		Assert.Equal (wolfie.transform.position.x + 5, food.transform.position.x, 1);
	}

	[Fact]
	public void DoorsMoveKorwinBetweenRooms () {
		Korwin korwin = Play.Level ();
		ExitAdventure[] doors = new ExitAdventure[2];
		for (int i = 0; i < 2; i++) {
			GameObject door = Game.Block ("Door" + i, 6 + 54 * i, 2, 1, 4, false);
			BoxCollider2D inside = door.AddComponent<BoxCollider2D> ();
			inside.isTrigger = true;
			inside.size = new Vector2 (3, 4);
			doors[i] = door.AddComponent<ExitAdventure> ();
			doors[i].BackGround = Game.Make ("Room" + i, 54 * i, 0);
		}
		doors[0].otherDoor = doors[1];
		doors[1].otherDoor = doors[0];
		Play.Walk (1, 0.6f);
		Assert.InRange (korwin.transform.position.x, 60, 63);
		Assert.Equal (104, korwin.cameraController.maxWidth);
		Assert.Equal (new[] { "InactiveBackground", "Background" }, doors.Select (d => d.BackGround.name));
		Assert.False (doors[1].collider2D.enabled);
		Play.Walk (1, 0.5f);
		Assert.True (doors[1].collider2D.enabled);
	}

	[Fact]
	public void DeadCityCyclesFogLightningAndThunderAndTheButtonMoves () {
		Korwin korwin = Play.Level ();
		BackgroundDeadCity city = Game.Make ("City", 0, 0).AddComponent<BackgroundDeadCity> ();
		GameObject[] parts = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			parts[i] = Game.Make ("Part" + i, 0, 0);
			parts[i].AddComponent<SpriteRenderer> ();
		}
		city.SkyDark = parts[0];
		city.SkyLight = parts[1];
		city.Fog = parts[2];
		city.Crosses = parts[3];
		city.People = Game.Make ("People", 0, 0);
		city.People.AddComponent<MeshRenderer> ();
		city.Lighting1 = city.Lighting2 = city.Lighting3 = city.Lighting4 = parts[4].GetComponent<SpriteRenderer> ();
		city.Thunder = new[] { Game.Clip ("Thunder") };
		Host.Step ();
		Assert.True (!parts[2].renderer.enabled && parts[1].renderer.enabled);
		Play.Walk (1, 1.5f);
		Assert.True (parts[2].renderer.enabled && parts[0].renderer.enabled && !parts[4].renderer.enabled);
		Assert.Equal (100, parts[3].transform.position.y);
		Assert.Equal (korwin.transform.position.x + 3.5f, parts[2].transform.position.x, 1);
		Host.Run (2.6f);
		Assert.Contains ("Thunder", korwin.cameraController.audio.Played);
		Assert.False (parts[2].renderer.enabled);

		GameObject pad = Game.Make ("AndroidButtons", 0.1f, 0.1f);
		pad.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 100, 100);
		pad.AddComponent<AndroidInput> ();
		Host.Step ();
		Host.Touch (new Vector2 (500, 500));
		Host.Step ();
		Assert.Equal (0.1f, pad.transform.position.x);
		Host.Touch (new Vector2 (150, 120));
		Host.Step ();
		Assert.True (pad.transform.position.x > 0.1f);
	}
}
