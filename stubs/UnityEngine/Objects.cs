// Stand-in for the Unity engine (not Unity): objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's null rule: a destroyed object equals null and is false.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }
		internal Object Copy () { return (Object)MemberwiseClone(); }

		public static void Destroy (Object obj, float t = 0) {
			if ((object)obj != null) Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate (Object original) { return Host.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Host.Components().OfType<T>().ToArray(); }
		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		Component GetComponent (Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T> () where T : Component { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T AddComponent<T> () where T : Component, new() { return (T)AddComponent(typeof(T)); }
		Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(r.type) == null) AddComponent(r.type);
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal void Send (string message, object arg) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Host.Send(b, message, arg);
		}

		// A name, or a path "A/B/C" of names that ends at the object.
		public static GameObject Find (string path) {
			string[] names = path.Trim('/').Split('/');
			foreach (GameObject g in Host.scene) {
				Transform t = g.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.name == names[i]) { t = t.parent; i--; }
				if (i < 0) return g;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.scene.Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T> () where T : Component { return gameObject.GetComponents<T>(); }
	}

	// Position, scale and a z rotation, local to the parent; a child moves with its parent.
	public class Transform : Component {
		Vector3 local;
		float angle;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
				position = world;
			}
		}
		public Transform root { get { return (object)parentTransform == null ? this : parentTransform.root; } }
		internal float worldAngle { get { return ((object)parentTransform == null ? 0 : parentTransform.worldAngle) + angle; } }
		internal Vector3 lossyScale { get { return (object)parentTransform == null ? localScale : Scale(parentTransform.lossyScale, localScale, false); } }
		public Vector3 position {
			get { return (object)parentTransform == null ? local : parentTransform.position + Turn(Scale(parentTransform.lossyScale, local, false), parentTransform.worldAngle); }
			set { local = (object)parentTransform == null ? value : Scale(parentTransform.lossyScale, Turn(value - parentTransform.position, -parentTransform.worldAngle), true); }
		}
		public Quaternion rotation {
			get { return new Quaternion(worldAngle); }
			set { angle = value.angle - ((object)parentTransform == null ? 0 : parentTransform.worldAngle); }
		}

		public Transform Find (string path) {
			Transform t = this;
			foreach (string n in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == n);
				if (t == null) return null;
			}
			return t;
		}
		public void Translate (Vector3 translation) { position += Turn(translation, worldAngle); }
		/// <summary>
		/// Only the z part of the Euler angles is used here, where Unity also rotates about x and
		/// y.
		/// </summary>
		public void Rotate (Vector3 eulers) { angle += eulers.z; }
		/// <summary>
		/// Only the axis's z share scales the turn, so a turn about x or y does nothing here, where
		/// Unity rotates about that axis.
		/// </summary>
		public void Rotate (Vector3 axis, float degrees) { angle += degrees * axis.normalized.z; }
		public void RotateAround (Vector3 point, Vector3 axis, float degrees) {
			// As with Rotate, only the z share of the axis counts, unlike Unity.
			degrees *= axis.normalized.z;
			position = point + Turn(position - point, degrees);
			angle += degrees;
		}

		static Vector3 Turn (Vector3 v, float degrees) {
			if (degrees == 0) return v;
			double r = degrees * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
		static Vector3 Scale (Vector3 s, Vector3 v, bool divide) {
			return divide ? new Vector3(v.x / s.x, v.y / s.y, v.z / s.z) : new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		/// <summary>
		/// This returns nothing, where Unity's StartCoroutine returns a Coroutine that can be
		/// yielded on or stopped. There is also no overload that takes a method name.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Host.StartRoutine(this, routine); }
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }
}
