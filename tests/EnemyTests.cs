using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Checked {
	static T Foe<T> (float x, float speed = 6) where T : Enemy, new() {
		T enemy = Game.Foe<T> (typeof(T).Name, x, 1.5f, 2, 3);
		enemy.Speed = speed;
		return enemy;
	}

	[Fact]
	public void WalkerStartsWhenSeenAndComesAtKorwin () {
		Korwin korwin = Play.Level ();
		Kalisz kalisz = Play.Get<Kalisz> ("Kalisz");
		Host.Run (1);
		Assert.False (kalisz.started);
		Assert.Equal (4, kalisz.health);
		Play.Walk (1, 2.8f);
		Assert.True (kalisz.started);
		float x = kalisz.transform.position.x;
		Host.Run (0.3f);
		Assert.True (kalisz.transform.position.x < x);
	}

	[Fact]
	public void WalkerTurnsAtEdgeAndWallAndDifficultyScalesIt () {
		Korwin korwin = Play.Level ();
		korwin.Dificulty = Korwin.DificultyLevel.Easy;
		Game.Block ("Shelf", 6, 6, 8, 1, false, "Collision", "Collision");
		Game.Block ("Wall", 10.5f, 8, 1, 4, false, "Obstacle", "Obstacle");
		Kalisz kalisz = Game.Foe<Kalisz> ("Kalisz", 6, 8, 2, 3);
		Host.Step ();
		Assert.Equal (3.5f, kalisz.health);
		int turns = 0;
		for (int i = 0; i < 300; i++) {
			bool right = kalisz.facingRight;
			Host.Step ();
			turns += right != kalisz.facingRight ? 1 : 0;
		}
		Assert.True (turns >= 3);
		Assert.Equal (8, kalisz.transform.position.y, 1);
	}

	[Fact]
	public void MinistrantLeavesBoniHopsDeadMoherGoes () {
		Play.Level ();
		Ministrant ministrant = Foe<Ministrant> (-10);
		Boni boni = Foe<Boni> (10);
		Moher moher = Foe<Moher> (-5);
		Host.Run (1);
		moher.JumpHit ();
		float top = 0;
		for (int i = 0; i < 750; i++) {
			Host.Step ();
			top = System.Math.Max (top, boni.transform.position.y);
		}
		Assert.True (moher == null);
		Assert.True (top > 3);
		Assert.True (ministrant == null);
	}

	[Fact]
	public void ShooterFiresTowardKorwinAndTheShotEndsWithItsTTL () {
		Korwin korwin = Play.Level ();
		Nowak nowak = Foe<Nowak> (12);
		nowak.ShootCounter = 1;
		Host.Run (5);
		NowakZegarek shot = Object.FindObjectOfType<NowakZegarek> ();
		float x = shot.transform.position.x;
		Host.Step ();
		Assert.True (shot.transform.position.x < x && x < nowak.transform.position.x);
		Host.Run (6);
		Assert.True (shot == null);
	}

	[Fact]
	public void ThrowersThrowAndTheDynamiteDetonates () {
		Play.Level ();
		Kwasniewski kwasniewski = Foe<Kwasniewski> (8);
		kwasniewski.ShootCounter = 1;
		kwasniewski.StepsBetwenShoot = 1;
		kwasniewski.BottleTTL = 5;
		Macierewicz macierewicz = Foe<Macierewicz> (-8);
		macierewicz.ShootCounter = 1;
		macierewicz.DynamiteTTL = 1;
		macierewicz.ThrowForce = new Vector2 (300, 300);
		KwasniewskiBottle bottle = null;
		for (int i = 0; i < 200 && bottle == null; i++) {
			Host.Step ();
			bottle = Object.FindObjectOfType<KwasniewskiBottle> ();
		}
		Host.Step ();
		Assert.True (bottle.rigidbody2D.velocity.y > 0);
		Host.Run (2);
		Assert.True (bottle == null);
		MacierewiczDynamite dynamite = Object.FindObjectOfType<MacierewiczDynamite> ();
		Host.Step ();
		Assert.Contains ("Detonate", dynamite.GetComponent<Animator> ().Triggers);
	}

	[Fact]
	public void ShotsTakeDamageOffAndKill () {
		Korwin korwin = Play.Level ();
		Kalisz kalisz = Play.Get<Kalisz> ("Kalisz");
		Play.Walk (1, 2.8f);
		Play.Press ("Fire", 0.2f);
		Assert.Equal (2, kalisz.health);
		Assert.Equal (Color.red, kalisz.renderer.material.color);
		Assert.NotNull (GameObject.Find ("Puff"));
		Play.Press ("Fire", 0.3f);
		Assert.True (kalisz.Dead);
		Assert.NotNull (GameObject.Find ("Blood"));
		Assert.Equal (new[] { 2, 1, 0 }, new[] { korwin.BullettHitted, korwin.enemyKilled, korwin.HeadShotCount });
	}

	[Fact]
	public void ShotInTheHeadKillsAtOnce () {
		Korwin korwin = Play.Level ();
		Kalisz kalisz = Foe<Kalisz> (8, 0);
		Host.Press ("Jump");
		Host.Step ();
		Play.Press ("Fire", 0.3f);
		Assert.True (kalisz.Dead);
		Assert.Equal (1, korwin.HeadShotCount);
		Assert.Equal (1, korwin.BulletCount);
	}

	[Fact]
	public void LandingOnAnEnemyKillsItAndBounces () {
		Korwin korwin = Play.Level ();
		Kalisz kalisz = Foe<Kalisz> (6, 0);
		Host.Press ("Jump");
		Play.Walk (1, 0.6f);
		for (int i = 0; i < 50 && !kalisz.Dead; i++) {
			Host.Step ();
		}
		Host.Run (0.04f);
		Assert.True (kalisz.Dead && kalisz.anim.GetBool ("DeadJump"));
		Assert.True (korwin.rigidbody2D.velocity.y > 0);
		Assert.Equal (5, korwin.Health);
	}

	[Fact]
	public void KiszczaksShieldStopsShotsFromTheFront () {
		Korwin korwin = Play.Level ();
		Kiszczak kiszczak = ((GameObject)Object.Instantiate (Resources.Load ("Enemy/Kiszczak"), new Vector3 (8, 2, 0), Quaternion.identity)).GetComponent<Kiszczak> ();
		kiszczak.Speed = 0;
		Host.Step ();
		float health = kiszczak.health;
		Play.Press ("Fire", 0.3f);
		Assert.Equal (health, kiszczak.health);
		Assert.Contains ("ShieldHit", korwin.cameraController.audio.Played);
		kiszczak.Flip ();
		Play.Press ("Fire", 0.3f);
		Assert.Equal (health - 1, kiszczak.health);
	}

	[Fact]
	public void SpawnerBringsADeadEnemyBackOnceTheCameraHasPassed () {
		Play.Level ();
		EnemySpawner spawner = Game.Make ("Spawner", 5, 1.5f).AddComponent<EnemySpawner> ();
		spawner.Enemy = (GameObject)Resources.Load ("Enemy/Kalisz");
		spawner.Cycle = 0.5f;
		Host.Step ();
		Kalisz first = Object.FindObjectsOfType<Kalisz> ().Single (k => k.startPosition.x == 5);
		first.JumpHit ();
		Host.Run (1);
		Assert.False (first == null);
		Play.Walk (1, 2.5f);
		Host.Run (1);
		Assert.True (first == null);
		Kalisz next = Object.FindObjectsOfType<Kalisz> ().Single (k => k.startPosition.x == 5);
		Assert.False (next.Dead);
		Assert.True (next.facingRight);
		// A Ministrant leaves after 15 s and another comes.
		Host.Prefab ("Ministrant", Game.Foe<Ministrant> ("Ministrant", 0, 0, 2, 3).gameObject);
		spawner = Game.Make ("Spawner", 0, 1.5f).AddComponent<EnemySpawner> ();
		spawner.Enemy = (GameObject)Resources.Load ("Ministrant");
		spawner.Cycle = 0.5f;
		Host.Run (16);
		Assert.NotNull (Object.FindObjectOfType<Ministrant> ());
	}
}
