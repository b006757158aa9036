using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : Checked {
	[Fact]
	public void JaruzelskiShootsCallsZomoAndChargesAfterTwoKiszczaks () {
		Korwin korwin = Play.Level ("Level 1.2");
		Jaruzelski jaruzelski = Object.FindObjectOfType<Jaruzelski> ();
		Assert.Equal (100, GameObject.Find ("Exit").transform.position.x);
		Host.Run (5);
		Assert.True (Play.Drawn ("HealthBar"));
		Assert.NotNull (Object.FindObjectOfType<JaruzelskiBullett> ());
		Assert.Contains ("Shoot", korwin.cameraController.audio.Played);
		for (int i = 0; i < 2; i++) {
			Kiszczak kiszczak = null;
			for (int f = 0; f < 500 && kiszczak == null; f++) {
				Host.Step ();
				kiszczak = Object.FindObjectOfType<Kiszczak> ();
			}
			Host.Step ();
			kiszczak.JumpHit ();
		}
		Host.Run (5);
		Assert.Equal (-8, jaruzelski.transform.position.y, 0);
		korwin.Dead ();
		Host.Run (2.5f);
		Assert.True (jaruzelski == null);
		Assert.NotNull (Object.FindObjectOfType<Jaruzelski> ());
		Assert.Empty (Object.FindObjectsOfType<Kiszczak> ());
	}

	[Fact]
	public void TuskThrowsWhileTheCarDrivesAndBothStopWhenHeDies () {
		Korwin korwin = Play.Level ();
		GameObject car = Game.Block ("TVN Car", 30, 2, 6, 3, true);
		car.AddComponent<Animator> ();
		car.AddComponent<TVNCar> ();
		Game.Block ("Collision", 0, 0, 6, 3, false).transform.parent = car.transform;
		Tusk tusk = Game.Foe<Tusk> ("Tusk", 9, 1.5f, 2, 3);
		Host.Run (3);
		Assert.NotNull (Object.FindObjectOfType<TuskGrenade> ());
		Assert.True (car.transform.position.x < 30);
		for (int i = 0; i < 6; i++) {
			Play.Press ("Fire", 0.3f);
		}
		Assert.True (tusk.Dead);
		Assert.Contains ("Stop", car.GetComponent<Animator> ().Triggers);
		float x = car.transform.position.x;
		Host.Run (2.5f);
		Assert.Equal (x, car.transform.position.x);
		Assert.Equal (korwin.cameraController.transform.position.x, GameObject.Find ("Exit").transform.position.x);
		korwin.Dead ();
		Host.Run (2.5f);
		Assert.False (tusk.Dead);
		Assert.Contains ("Drive", car.GetComponent<Animator> ().Triggers);
	}

	[Fact]
	public void KaczynskiFliesAndSendsMohersPalikotWalksAndBringsTheExit () {
		Korwin korwin = Play.Level ();
		Kaczynski kaczynski = Game.Foe<Kaczynski> ("Kaczynski", 10, 6, 2, 3);
		kaczynski.rigidbody2D.gravityScale = 0;
		Palikot palikot = Game.Foe<Palikot> ("Palikot", 12, 1.5f, 2, 3);
		Host.Run (0.5f);
		Assert.NotNull (Object.FindObjectOfType<Moher> ());
		Assert.True (kaczynski.transform.position.x < 10 && palikot.transform.position.x < 12);
		for (int i = 0; i < 10 && !palikot.Dead; i++) {
			Play.Press ("Fire", 0.3f);
		}
		Assert.Equal (korwin.cameraController.transform.position.x, GameObject.Find ("Exit").transform.position.x);
	}
}
