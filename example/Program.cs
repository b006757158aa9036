// The start: plays the engine host's part. It loads a scene (MainMenu, or the one named as the argument),
// reads typed commands one a line, runs frames, and after each "wait" prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

Game.Setup ();
// Arguments are joined with spaces, so a scene such as Level 1.1 may be typed as two words.
Host.Load (args.Length > 0 ? string.Join (" ", args) : "MainMenu");
// For each audio source this holds how many played clips have already been printed, so each wait
// lists only new sounds.
var heard = new Dictionary<AudioSource, int> ();
const string usage = "commands: hold <axis> [value], release <axis>, press <button>, click <caption>, slide <label> <value>, touch <x> <y>, wait <seconds>, load <scene>";
string line;
while (!Host.Quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0 || words[0].StartsWith ("#")) {
		continue;
	}
	string rest = string.Join (" ", words.Skip (1));
	// Numbers parse with the invariant culture, so 0.5 parses the same everywhere. A bad number
	// throws FormatException, which is caught below along with a missing argument.
	Func<int, float> number = i => float.Parse (words[i], CultureInfo.InvariantCulture);
	try {
		switch (words[0]) {
		// A hold without a value holds the axis at 1.
		case "hold": Host.Hold (words[1], words.Length > 2 ? number (2) : 1); break;
		case "release": Host.Release (rest); break;
		case "press": Host.Press (rest); break;
		case "click": Host.Click (rest); break;
		case "slide": Host.Slide (words[1], number (2)); break;
		case "touch": Host.Touch (new Vector2 (number (1), number (2))); break;
		case "load": Host.Load (rest); break;
		// Only wait moves time forward and prints the state.
		case "wait": Host.Run (number (1)); Show (); break;
		default: Console.WriteLine (usage); break;
		}
	} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
		// An argument missing or not a number.
		Console.WriteLine (usage);
	}
}
if (Host.Quit) {
	Console.WriteLine ("The game has quit.");
}

void Show () {
	Console.WriteLine ("--- " + Application.loadedLevelName + ", " + Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " s");
	Korwin korwin = UnityEngine.Object.FindObjectOfType<Korwin> ();
	InformationPanel hud = UnityEngine.Object.FindObjectOfType<InformationPanel> ();
	// The Korwin line is printed only when Korwin and a filled panel both exist.
	if (korwin && hud && hud.HealthTab != null) {
		string keys = string.Join (" ", new[] { hud.GreenKey, hud.YellowKey, hud.BlueKey, hud.RedKey }.Where (k => k.enabled).Select (k => k.name.Replace ("KeyLabel", "")));
		// Health is printed as whole enabled slots over enabled slots, for example 3/5.
		Console.WriteLine ("Korwin at " + korwin.transform.position + (korwin.isDead ? " dead" : "")
			+ ", health " + hud.HealthTab.Count (h => h.enabled && h.texture == hud.WholeTexture) + "/" + hud.HealthTab.Count (h => h.enabled)
			+ ", lives " + hud.LivesCount.text + ", coins " + hud.FindingsCount.text + ", keys: " + (keys == "" ? "none" : keys));
	}
	// Boxes are left out, while labels, buttons, sliders and textures are printed.
	foreach (var drawn in Host.Drawn.Where (d => d.kind != "Box")) {
		Console.WriteLine (drawn.kind + ": " + drawn.text);
	}
	foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh> ().Where (t => !string.IsNullOrEmpty (t.text))) {
		Console.WriteLine (text.name + ": " + text.text.Replace ("\n\n\n", " - "));
	}
	foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource> ()) {
		int seen;
		// For a new source seen stays 0, so all its clips are printed.
		heard.TryGetValue (source, out seen);
		if (source.Played.Count > seen) {
			Console.WriteLine ("Sounds: " + string.Join (", ", source.Played.Skip (seen)));
		}
		heard[source] = source.Played.Count;
	}
}
