// A stand-in for the Unity engine: scene objects and components, only as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Removes the object at the end of this frame.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>Removes the object once t seconds of game time have passed.</summary>
		public static void Destroy(Object obj, float t) {
			GameObject go = obj as GameObject;
			if (go != null) go.destroyAt = Math.Min(go.destroyAt, Engine.time + t);
		}

		/// <summary>A new scene object with copies of the original's components and their public fields.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject go = new GameObject(from.name + "(Clone)");
			go.tag = from.tag;
			go.transform.position = position;
			go.transform.rotation = rotation;
			go.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components) {
				if (c is Transform) continue;
				Component copy = go.Add(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(copy, f.GetValue(c));
			}
			return go;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal double destroyAt = double.PositiveInfinity;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal bool destroyed { get { return destroyAt <= Engine.time; } }

		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }

		internal Component Add(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// As the Inspector does, every style field starts as a style of its own.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name && !o.destroyed);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>Scripts get Start, Update, OnGUI, mouse and contact messages by name from Engine.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	}

	/// <summary>Moves its object by velocity each frame; no gravity.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	/// <summary>A sphere around the object's position; its radius grows with the largest scale axis.</summary>
	public class Collider : Component {
		public bool isTrigger;
		public float radius = 0.5f;
		internal float worldRadius {
			get { Vector3 s = transform.localScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class Collision {
		public GameObject gameObject { get; private set; }
		internal Collision(GameObject other) { gameObject = other; }
	}

	/// <summary>A perspective camera on the whole Screen.</summary>
	public class Camera : Behaviour {
		public float nearClipPlane = 0.3f;
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && !o.destroyed && o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>The world point at depth p.z in front of the camera under screen point (p.x, p.y), origin bottom left.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float halfHeight = p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * p.x / Screen.width - 1) * halfWidth, (2 * p.y / Screen.height - 1) * halfHeight, p.z);
			return transform.position + transform.rotation * local;
		}
	}

	/// <summary>Plays nothing (there is no sound device) but keeps its settings.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1, pitch = 1;
		public void PlayOneShot(AudioClip clip) { }
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Texture2D : Object {
		public Texture2D(string name) { this.name = name; }
	}
}
