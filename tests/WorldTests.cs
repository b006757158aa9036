/*
 * Drives the example's scenes through the Play helpers and the Host world, adds blocks, foes and
 * props at set positions, and advances simulated time to check what they do to Korwin and the
 * scene. Each test starts with Play.Level, which calls Game.Setup, loads a scene and takes one
 * step. Being Checked, each test also fails on disposal if any script logged an error. Most waits
 * are sized to land just before or just after a behaviour's timer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Checked {
	/// <summary>
	/// Builds a block with Game.Block and adds an Animator before the behaviour, so tests can read
	/// back the Animator's recorded Triggers.
	/// </summary>
	static T Thing<T> (string name, float x, float y, float width, float height, bool trigger) where T : MonoBehaviour, new() {
		GameObject g = Game.Block (name, x, y, width, height, trigger);
		g.AddComponent<Animator> ();
		return g.AddComponent<T> ();
	}

	[Fact]
	public void PlatformsCollapseCarryAndVanish () {
		Korwin korwin = Play.Level ();
		CollapsePlatform platform = Thing<CollapsePlatform> ("Platform", 4, 0.5f, 4, 1, false);
		// A second collider, a trigger of the same 4 by 1 size raised one unit, covers the
		// platform's top. The kinematic Rigidbody2D lets trigger contacts report without gravity
		// moving the platform.
		BoxCollider2D top = platform.gameObject.AddComponent<BoxCollider2D> ();
		top.isTrigger = true;
		top.size = new Vector2 (4, 1);
		top.center = new Vector2 (0, 1);
		platform.gameObject.AddComponent<Rigidbody2D> ().isKinematic = true;
		Jumper jumper = Thing<Jumper> ("Jumper", -4, 2, 1, 1, true);
		// A 0.3 s walk right puts Korwin on the platform, which must start Shake.
		Play.Walk (1, 0.3f);
		Assert.Contains ("Shake", platform.GetComponent<Animator> ().Triggers);
		// 1.5 s later it has dropped below y 0, and 5 s after that it is back at its start height
		// of 0.5.
		Host.Run (1.5f);
		Assert.True (platform.transform.position.y < 0);
		Host.Run (5);
		Assert.Equal (0.5f, platform.transform.position.y);
		// Walking left 0.8 s reaches the Jumper at x -4, which hides itself; within 2.1 s its
		// renderer and collider are back.
		Play.Walk (-1, 0.8f);
		Assert.False (jumper.renderer.enabled);
		Host.Run (2.1f);
		Assert.True (jumper.renderer.enabled && jumper.collider2D.enabled);

		// ShowTime and HideTime are both 1: at 0.5 s the collider is still on, and by 1.5 s it is
		// off.
		CollapsePlatform timed = Thing<CollapsePlatform> ("Timed", 30, 5, 4, 1, false);
		timed.ShowTime = timed.HideTime = 1;
		Host.Run (0.5f);
		Assert.True (timed.collider2D.enabled);
		Host.Run (1);
		Assert.False (timed.collider2D.enabled);

		// The Elevator is placed under Korwin at x -4. With Distance 0, 6 it carries him above y 6
		// within 0.65 s, and 0.55 s later it is back below y 1.
		Elevator lift = ((GameObject)Object.Instantiate (Resources.Load ("Elevator"), new Vector3 (-4, -0.5f, 0), Quaternion.identity)).GetComponent<Elevator> ();
		lift.Distance = new Vector2 (0, 6);
		Host.Run (0.65f);
		Assert.True (korwin.transform.position.y > 6);
		Host.Run (0.55f);
		Assert.True (lift.transform.position.y < 1);
	}

	[Fact]
	public void TeleportsSpikesAndLasers () {
		Korwin korwin = Play.Level ();
		// The teleports point at each other. After one step the Kalisz placed inside Near is at
		// -10, 3.
		Teleport near = Thing<Teleport> ("Near", 4, 2, 2, 4, true), far = Thing<Teleport> ("Far", -10, 8, 2, 4, true);
		near.otherTeleport = far;
		far.otherTeleport = near;
		Kalisz kalisz = Game.Foe<Kalisz> ("Kalisz", 4.5f, 1.5f, 2, 3);
		Host.Step ();
		Assert.Equal (new Vector2 (-10, 3), (Vector2)kalisz.transform.position);
		// Korwin enters Near and holds Vertical for one step, and comes out at Far's own centre,
		// -10, 8.
		Play.Walk (1, 0.35f);
		Host.Hold ("Vertical");
		Host.Step ();
		Host.Release ("Vertical");
		Assert.Equal (new Vector2 (-10, 8), (Vector2)korwin.transform.position);


		GameObject gun = Game.Make ("LaserGun", 30, 10);
		Laser laser = gun.AddComponent<Laser> ();
		// The beams are sorted by height. The lower one starts with its renderer and collider on,
		// then 1 s later they swap.
		laser.RightLenght = laser.UpLenght = 1;
		laser.Main = true;
		laser.Beep = Game.Clip ("Beep");
		Host.Run (0.5f);
		SpriteRenderer[] beams = Object.FindObjectsOfType<SpriteRenderer> ().Where (r => r.name == "Laser").OrderBy (r => r.transform.position.y).ToArray ();
		Assert.True (beams[0].enabled && beams[0].collider2D.enabled && !beams[1].enabled);
		Host.Run (1);
		Assert.True (!beams[0].enabled && beams[1].enabled);
		// The Beep clip must show up among the clips played on the camera controller's audio
		// source.
		Assert.Contains ("Beep", korwin.cameraController.audio.Played);
	}

	[Fact]
	public void SpikesHurtWhileUpAfterKorwinCameBackAndAreGoneOnEasy () {
		Korwin korwin = Play.Level ();
		Thing<SmalSpikes> ("SpikesUp", 4, 1, 2, 2, true);
		// Korwin touches the spikes, leaves and comes back. Health is still 5 right after and
		// drops to 4 only 2 s later.
		Play.Walk (1, 0.3f);
		Play.Walk (-1, 0.3f);
		Host.Run (1);
		Play.Walk (1, 0.3f);
		Assert.Equal (5, korwin.Health);
		Host.Run (2);
		Assert.Equal (4, korwin.Health);
		korwin = Play.Level ();
		// Something else lies in the spikes while they are up; Korwin is away.
		GameObject crate = Game.Block ("Crate", 4, 1, 1, 1, true);
		crate.AddComponent<Rigidbody2D> ().isKinematic = true;
		Thing<SmalSpikes> ("SpikesUp", 4, 1, 2, 2, true);
		// With only the crate in the spikes for 3.5 s, health stays 5.
		Host.Run (3.5f);
		Assert.Equal (5, korwin.Health);
		korwin = Play.Level ();
		// On Easy the spikes destroy themselves within one step.
		korwin.Dificulty = Korwin.DificultyLevel.Easy;
		SmalSpikes spikes = Thing<SmalSpikes> ("SpikesUp", 0, 1, 2, 2, true);
		Host.Step ();
		Assert.True (spikes == null);
	}

	[Fact]
	public void EvilCirclesMoveAndDifficultyDecidesWhatTheyDo () {
		Korwin korwin = Play.Level ();
		EvilCircle circle = Thing<EvilCircle> ("Circle", 20, 10, 1, 1, true);
		circle.gameObject.AddComponent<CircleCollider2D> ();
		// At Speed 90 the circle moves around its start: after 1.5 s it is 3 units from 20, 10, to
		// one decimal place.
		circle.Circle = true;
		circle.Speed = 90;
		EvilCircle patrol = Thing<EvilCircle> ("Patrol", 30, 10, 1, 1, true);
		patrol.gameObject.AddComponent<CircleCollider2D> ();
		patrol.leftRight = true;
		EvilCircle hard = Thing<EvilCircle> ("Hard", 40, 10, 1, 1, true);
		hard.Dificulty = Korwin.DificultyLevel.Hard;
		EvilCircle killer = Thing<EvilCircle> ("Killer", 50, 10, 1, 1, true);
		killer.InstaKill = true;
		Host.Step ();
		Vector3 start = circle.transform.position;
		Host.Run (1.5f);
		Assert.Equal (3, (circle.transform.position - new Vector3 (20, 10, 0)).magnitude, 1);
		Assert.NotEqual (start, circle.transform.position);
		Host.Run (2);
		// After 3.5 s in all, the patrol is within 3 units of x 30 and its x scale is negative.
		Assert.InRange (patrol.transform.position.x, 27f, 33f);
		Assert.True (patrol.transform.localScale.x < 0);
		// Under the scene's default difficulty, the Hard-only circle is gone and InstaKill has
		// been cleared on Killer.
		Assert.True (hard == null);
		Assert.False (killer.InstaKill);

		korwin = Play.Level ();
		// On Hard, InstaKill stays set. Walking into the still Killer kills Korwin while Health
		// stays 5.
		korwin.Dificulty = Korwin.DificultyLevel.Hard;
		killer = Thing<EvilCircle> ("Killer", 3, 2, 1, 1, true);
		killer.InstaKill = true;
		killer.Speed = 0;
		Host.Run (0.1f);
		Play.Walk (1, 0.5f);
		Assert.True (korwin.isDead);
		Assert.Equal (5, korwin.Health);
	}

	[Fact]
	public void BeeperBeepsNearKorwinAndEnemySetAppears () {
		Korwin korwin = Play.Level ();
		// The Beeper with Time 0.5 around Korwin's start beeps at least twice in 1.1 s. Once he
		// walks left out of it, no more clips play.
		Beeper beeper = Game.Block ("Beeper", 0, 2, 4, 4, true).AddComponent<Beeper> ();
		beeper.Time = 0.5f;
		beeper.beep = Game.Clip ("Beep");
		GameObject set = Game.Make ("Set", 0, 0);
		Game.Foe<Kalisz> ("Kalisz", 8, 1.5f, 2, 3).transform.parent = set.transform;
		// The set holding one Kalisz is registered as prefab Set. Touching GreenLand at x -6 must
		// remove GreenLand and leave two Kalisz.
		Host.Prefab ("Set", set);
		Game.Block ("GreenLand", -6, 2, 1, 4, true).AddComponent<GreenLandEnemySet> ().Enemies = set;
		Host.Run (1.1f);
		AudioSource audio = korwin.cameraController.audio;
		Assert.True (audio.Played.Count (p => p == "Beep") >= 2);
		Play.Walk (-1, 0.7f);
		int beeps = audio.Played.Count;
		Host.Run (1);
		Assert.Equal (beeps, audio.Played.Count);
		Assert.Null (GameObject.Find ("GreenLand"));
		Assert.Equal (2, Object.FindObjectsOfType<Kalisz> ().Length);
	}

	[Fact]
	public void ExitShowsTheScoreAndExitLevelGoesOn () {
		Korwin korwin = Play.Level ();
		GameObject.Find ("Exit").transform.position = new Vector3 (4, 2, 0);
		// The expected board: 2 hits of 3 shots shows 66%, not 67%. Level time 62.2 shows 1:05,
		// and the total of 60 shows 2:05, which is 60 plus those 65 s.
		korwin.BulletCount = 3;
		korwin.BullettHitted = 2;
		korwin.LevelTime = 62.2f;
		korwin.TotalTime = 60;
		korwin.Health = 2;
		Play.Walk (1, 0.3f);
		// Reaching the exit puts the camera's y at 40, to one decimal place.
		Assert.Equal (42, korwin.cameraController.transform.position.y + 2, 1);
		Host.Run (6);
		string[] names = { "KillsCount", "CoinsCount", "DeadCount", "LevelTime", "TotalTime", "TotalShotsCount", "AccuracyCount", "HeadShotsCount" };
		Assert.Equal (new[] { "0/2", "0/1", "0", "1:05", "2:05", "3", "66%", "0" }, names.Select (n => Play.Get<TextMesh> (n).text));
		// ExitLevel is put 3 units ahead. Walking in loads Level 1.2, sets Health back to 5 and
		// keeps the same Korwin object.
		GameObject.Find ("ExitLevel").transform.position = korwin.transform.position + new Vector3 (3, 0, 0);
		Play.Walk (1, 0.3f);
		Assert.Equal ("Level 1.2", Application.loadedLevelName);
		Assert.Equal (5, korwin.Health);
		Assert.False (korwin == null);
	}

	[Fact]
	public void MainMenuStartsANewGameAndChoosesLevels () {
		Korwin korwin = Play.Level ("MainMenu");
		// Lives is set to 3 so the later check can show a Hard new game setting it to 10.
		korwin.Lives = 3;
		Play.Click ("Nowa gra");
		Assert.True (Play.Drawn ("Łatwy") && Play.Drawn ("Normalny") && Play.Drawn ("Powrót"));
		Play.Click ("Powrót");
		Assert.True (Play.Drawn ("Nowa gra"));
		Play.Click ("Wybierz poziom");
		Play.Click ("Level 1.2");
		Assert.Equal ("Level 1.2", Application.loadedLevelName);
		korwin = Play.Level ("MainMenu");
		Play.Click ("Nowa gra");
		Play.Click ("Trudny");
		Assert.Equal ("SplashScreen", Application.loadedLevelName);
		Assert.Equal (Korwin.DificultyLevel.Hard, korwin.Dificulty);
		Assert.Equal (10, korwin.Lives);
	}

	[Fact]
	public void MenuDoorsMoveKorwinSetDifficultyAndQuit () {
		Korwin korwin = Play.Level ("MainMenu");
		// Each 0.6 s walk right must move Korwin through a door, first to x 100 to 105 and then to
		// 200 to 205.
		Play.Walk (1, 0.6f);
		Assert.InRange (korwin.transform.position.x, 100, 105);
		Play.Walk (1, 0.6f);
		Assert.InRange (korwin.transform.position.x, 200, 205);
		// From there, 1 s left sets Hard, and 1.5 s right sets Host.Quit.
		Play.Walk (-1, 1);
		Assert.Equal (Korwin.DificultyLevel.Hard, korwin.Dificulty);
		Play.Walk (1, 1.5f);
		Assert.True (Host.Quit);
		korwin = Play.Level ("MainMenu");
		// In a fresh menu, 0.6 s left loads the splash screen on Easy.
		Play.Walk (-1, 0.6f);
		Assert.Equal ("SplashScreen", Application.loadedLevelName);
		Assert.Equal (Korwin.DificultyLevel.Easy, korwin.Dificulty);
	}

	[Fact]
	public void ScreensScrollAndMoveOn () {
		Play.Level ("VictoryScreen");
		Play.Press ("Escape");
		Assert.Equal ("Credits", Application.loadedLevelName);
		Host.Run (0.1f);
		// The first credits Enemy gets DeadShoot within 2.1 s and is destroyed within another
		// second, while another Enemy is still present.
		Enemy first = Object.FindObjectOfType<Enemy> ();
		Host.Run (2.1f);
		Assert.Contains ("DeadShoot", first.anim.Triggers);
		Host.Run (1);
		Assert.True (first == null);
		Assert.NotNull (Object.FindObjectOfType<Enemy> ());
		Play.Click ("Back to main menu.");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Host.Load ("GameOver");
		Host.Step ();
		Assert.True (Play.Drawn ("Game Over"));
		Play.Click ("Back to main menu");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Play.Level ("SplashScreen");
		Transform text = GameObject.Find ("Text").transform;
		// The splash text moves above y 0.4 within 1 s. Fire skips to Level 1.1, and with no input
		// the splash also reaches Level 1.1 within 51 s.
		Host.Run (1);
		Assert.True (text.position.y > 0.4f);
		Play.Press ("Fire");
		Assert.Equal ("Level 1.1", Application.loadedLevelName);
		Play.Level ("SplashScreen");
		Host.Run (51);
		Assert.Equal ("Level 1.1", Application.loadedLevelName);
	}
}
