// Stand-in for the Unity engine (not Unity): renderers, camera, animator, audio, text and GUI.
// Nothing is drawn or played: each keeps what it was told so that a host can read it.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Behaviour {
		internal bool visible;
		public Material material = new Material();
		public bool isVisible { get { return visible; } }
		// Its object's collider box, else a unit square at its scale.
		public Bounds bounds {
			get {
				Collider2D c = GetComponent<Collider2D>();
				if (c != null) return c.bounds;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), 0));
			}
		}
	}
	public class SpriteRenderer : Renderer { }
	public class MeshRenderer : Renderer { }

	public class Material {
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class Animator : Behaviour {
		public List<string> Triggers = new List<string>();
		public Dictionary<string, bool> Bools = new Dictionary<string, bool>();
		public void SetTrigger (string name) { Triggers.Add(name); }
		public void SetBool (string name, bool value) { Bools[name] = value; }
		public bool GetBool (string name) { bool v; return Bools.TryGetValue(name, out v) && v; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1;
		public List<string> Played = new List<string>();
		public void PlayOneShot (AudioClip c) { if (c != null) Played.Add(c.name); }
		public void Stop () { }
	}

	public class Texture : Object {
		public int width, height;
	}
	public class Texture2D : Texture {
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GUIText : Behaviour {
		public string text;
	}

	// Placed by its transform in the screen's 0..1 space plus pixelInset, as Unity places GUI textures.
	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelInset.x, y = p.y * Screen.height + pixelInset.y;
			return enabled && screenPosition.x >= x && screenPosition.x <= x + pixelInset.width && screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	// Immediate-mode GUI: each OnGUI pass keeps what was drawn; a button answers the caption a host clicked.
	public static class GUI {
		internal static List<(string kind, string text)> drawing = new List<(string, string)>();
		internal static string clicked;
		internal static Dictionary<string, float> slid = new Dictionary<string, float>();
		static string lastLabel;

		public static void Box (Rect position, string text) { drawing.Add(("Box", text)); }
		public static void Label (Rect position, string text) { drawing.Add(("Label", text)); lastLabel = text; }
		public static bool Button (Rect position, string text) {
			drawing.Add(("Button", text));
			if (clicked != text) return false;
			clicked = null;
			return true;
		}
		// A slider is known by the label drawn before it.
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			drawing.Add(("Slider", lastLabel));
			float v;
			if (lastLabel == null || !slid.TryGetValue(lastLabel, out v)) return value;
			slid.Remove(lastLabel);
			return v;
		}
		public static void DrawTexture (Rect position, Texture image) { drawing.Add(("Texture", image == null ? null : image.name)); }
	}
}
