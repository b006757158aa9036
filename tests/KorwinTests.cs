using System.Linq;
using UnityEngine;
using Xunit;

public class KorwinTests : Checked {
	[Fact]
	public void KorwinRunsTurnsJumpsShootsAndStaysInBounds () {
		Korwin korwin = Play.Level ();
		Play.Walk (1, 0.5f);
		Assert.True (korwin.transform.position.x > 3 && korwin.facingRight);
		Play.Walk (-1, 0.05f);
		Assert.True (!korwin.facingRight && korwin.transform.localScale.x < 0);
		Play.Press ("Jump", 0.2f);
		Assert.True (korwin.transform.position.y > 3);
		Play.Press ("Jump");
		Assert.True (korwin.DoubleJumpTaken);
		Host.Run (2);
		Assert.True (korwin.grounded);
		Assert.Equal (2, korwin.transform.position.y, 1);
		Play.Press ("Fire", 0.04f);
		Transform shot = Object.FindObjectOfType<KorwinBullett> ().transform;
		float x = shot.position.x;
		Assert.True (x < korwin.transform.position.x - 2);
		Host.Step ();
		Assert.True (shot.position.x < x);
		Assert.Equal (1, korwin.BulletCount);
		Play.Walk (-1, 3);
		Assert.Equal (korwin.minWidth, korwin.transform.position.x, 1);
		Assert.True (korwin.LevelTime > 5);
	}

	[Fact]
	public void CameraPlacesKorwinFollowsHimMovesBackgroundsAndSeesHimFall () {
		Korwin korwin = Play.Level ();
		CameraController cam = korwin.cameraController;
		Assert.Equal (new Vector3 (0, 2, 0), korwin.transform.position);
		Assert.NotNull (GameObject.Find ("Information Panel"));
		Assert.Equal (5, cam.transform.position.y);
		Transform bg2 = GameObject.Find ("Background/BG2").transform;
		Play.Walk (1, 1);
		float x = korwin.transform.position.x;
		Assert.Equal (x, cam.transform.position.x, 1);
		Assert.Equal (x / 2, bg2.position.x, 1);
		Object.Destroy (GameObject.Find ("Ground"));
		Host.Run (1.5f);
		Assert.True (korwin.isDead);
		Assert.Equal (1, korwin.DeadCount);
	}

	[Fact]
	public void PanelShowsKorwinsValues () {
		Korwin korwin = Play.Level ();
		InformationPanel hud = korwin.informationPanel;
		Assert.Equal ("10", hud.LivesCount.text);
		Assert.Equal ("0", hud.FindingsCount.text);
		Assert.All (hud.HealthTab.Take (5), h => Assert.Same (hud.WholeTexture, h.texture));
		Assert.All (hud.HealthTab.Skip (5), h => Assert.False (h.enabled));
		Assert.False (hud.GreenKey.enabled || hud.RedKey.enabled || hud.BlueKey.enabled || hud.YellowKey.enabled);
		korwin.Hit ();
		Assert.Same (hud.EmptyTexture, hud.HealthTab[4].texture);
	}

	[Fact]
	public void FindingsRaiseCoinsLivesHealthAndDamage () {
		Korwin korwin = Play.Level ();
		korwin.Hit ();
		Play.Walk (1, 1.4f);
		Assert.Equal (new float[] { 1, 11, 5, 2 }, new float[] { korwin.Coins, korwin.Lives, korwin.Health, korwin.Damage });
		Assert.Equal ("1", korwin.informationPanel.FindingsCount.text);
		Assert.Equal ("11", korwin.informationPanel.LivesCount.text);
		Assert.Same (korwin.informationPanel.WholeTexture, korwin.informationPanel.HealthTab[4].texture);
		Assert.Null (GameObject.Find ("Coin"));
	}

	[Fact]
	public void KeyLightsItsLabelAndOpensItsDoor () {
		Korwin korwin = Play.Level ();
		Play.Walk (1, 1.7f);
		Assert.True (korwin.informationPanel.GreenKey.enabled);
		Play.Walk (1, 1);
		Assert.Null (GameObject.Find ("GreenDoor"));
		Assert.False (korwin.informationPanel.GreenKey.enabled);
		Assert.True (korwin.transform.position.x > 23);
	}

	[Fact]
	public void DoorOfAnotherColourStaysShut () {
		Korwin korwin = Play.Level ();
		Game.Block ("RedDoor", 20, 3, 1, 6, false).AddComponent<Door> ().color = "Red";
		Play.Walk (1, 3);
		Assert.NotNull (GameObject.Find ("RedDoor"));
		Assert.True (korwin.transform.position.x < 20);
		Assert.Single (korwin.informationPanel.KeyList);
	}

	[Fact]
	public void EnemyHurtsAndDeathResetsTheLevel () {
		Korwin korwin = Play.Level ();
		Kalisz kalisz = Play.Get<Kalisz> ("Kalisz");
		Play.Walk (1, 3.5f);
		Assert.Equal (4, korwin.Health);
		Assert.NotNull (korwin.invincibleObj);
		korwin.Hit ();
		Assert.Equal (4, korwin.Health);
		Host.Run (2.1f);
		korwin.Health = 1;
		korwin.Hit ();
		Assert.True (korwin.isDead);
		Assert.Equal (new[] { 1, 10 }, new[] { korwin.DeadCount, korwin.Lives });
		Assert.Equal ("10", korwin.informationPanel.LivesCount.text);
		Assert.NotEmpty (Play.Get<TextMesh> ("BetwenDeaths").text);
		Host.Run (2.5f);
		Assert.Equal (new Vector3 (0, 2, 0), korwin.transform.position);
		Assert.Equal (5, korwin.Health);
		Assert.False (korwin.isDead);
		Assert.Equal (kalisz.startPosition, kalisz.transform.position);
	}

	[Fact]
	public void LastLifeAsksToContinue () {
		Korwin korwin = Play.Level ();
		korwin.Lives = 1;
		korwin.Dead ();
		Host.Step ();
		Assert.True (Play.Drawn ("You Lost! Continue?"));
		Assert.Equal (0, Time.timeScale);
		Play.Click ("Yes");
		Host.Run (2.5f);
		Assert.Equal (10, korwin.Lives);
		Assert.False (korwin.isDead);
		korwin.Lives = 1;
		korwin.Dead ();
		Host.Step ();
		Play.Click ("No");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void EscapePausesSetsVolumesAndGoesBackToMenu () {
		Korwin korwin = Play.Level ();
		Play.Press ("Escape");
		Assert.True (Play.Drawn ("Paused"));
		Play.Walk (1, 0.5f);
		Assert.Equal (0, korwin.transform.position.x, 2);
		Host.Slide ("Music", 0.5f);
		Host.Slide ("Sfx", 0.4f);
		Host.Step ();
		Assert.Equal (new[] { 0.1f, 0.2f }, korwin.cameraController.GetComponents<AudioSource> ().Reverse ().Select (a => a.volume));
		Play.Click ("Resume");
		Assert.Equal (1, Time.timeScale);
		Play.Press ("Escape");
		Play.Click ("Back to main menu");
		Assert.True (Play.Drawn ("Are You sure?"));
		Play.Click ("No");
		Assert.True (Play.Drawn ("Paused"));
		Play.Click ("Back to main menu");
		Play.Click ("Yes");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.True (korwin == null);
	}
}
