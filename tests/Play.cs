using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test ends with no script having failed.
public abstract class Checked : System.IDisposable {
	/// <summary>
	/// Runs after every test, so any script error logged during the test fails that test.
	/// </summary>
	public void Dispose () {
		Assert.Empty (Host.Errors);
	}
}

// Loads the example's scenes and gives input as a player would.
static class Play {
	public static Korwin Level (string scene = "Level 1.1") {
		Game.Setup ();
		Host.Load (scene);
		Host.Step ();
		return Object.FindObjectOfType<Korwin> ();
	}

	public static void Walk (float axis, float seconds) {
		Host.Hold ("Horizontal", axis);
		Host.Run (seconds);
		// Releasing the axis here keeps it from staying held into the next step or test.
		Host.Release ("Horizontal");
	}

	public static void Press (string button, float seconds = 0.1f) {
		Host.Press (button);
		Host.Run (seconds);
	}

	public static void Click (string caption) {
		Host.Click (caption);
		// Gives the click a short run to take effect before the test checks the result.
		Host.Run (0.04f);
	}

	public static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static bool Drawn (string text) {
		return Host.Drawn.Exists (d => d.text == text);
	}
}
