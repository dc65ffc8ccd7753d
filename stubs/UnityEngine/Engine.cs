// A stand-in for the Unity engine: its frame loop, messages, contacts, GUI, input, time and scenes,
// with the few calls a host needs to drive them (the Engine class).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>What one GUI call drew: "Label", "Button" or "Texture", its rect, and its text or texture name.</summary>
	public class Drawn {
		public string kind, text;
		public Rect rect;
		public override string ToString() { return kind + " \"" + text + "\" " + rect; }
	}

	/// <summary>The host's side of the stand-in: it builds scenes, runs frames and feeds the mouse.</summary>
	public static class Engine {
		/// <summary>Builds the named scene's objects; the host sets it.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>The object under the cursor, set by the host; null for none.</summary>
		public static GameObject pointed;
		/// <summary>Left and right mouse buttons held, set by the host.</summary>
		public static readonly bool[] held = new bool[2];
		/// <summary>What the GUI drew in the last frame.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static bool quit;
		/// <summary>Game seconds since the host started.</summary>
		internal static double time;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string levelToLoad;
		static GameObject entered;
		static bool clickPointed;
		static float? clickX, clickY;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Dictionary<Collider, Vector3> lastPositions = new Dictionary<Collider, Vector3>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Removes every scene object and builds the named scene; static fields stay.</summary>
		public static void LoadLevel(string name) {
			objects.Clear();
			pointed = entered = null;
			SceneBuilder(name);
		}

		/// <summary>A prefab: an object outside the scene that gets no messages, to be instantiated.</summary>
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			objects.Remove(go);
			return go;
		}

		/// <summary>The pointed object gets OnMouseDown in the next frame.</summary>
		public static void ClickPointed() { clickPointed = true; }

		/// <summary>A click at a GUI point (origin top left) in the next frame.</summary>
		public static void ClickGUI(float x, float y) { clickX = x; clickY = y; }

		internal static bool Clicked(Rect r) { return clickX.HasValue && r.Contains(clickX.Value, clickY.Value); }

		/// <summary>One frame: Start, physics and contacts, mouse messages, Update, OnGUI, then the destroys
		/// asked for in the frame or due by its end (those objects get its messages to the end) and a level load.</summary>
		public static void Frame() {
			foreach (MonoBehaviour b in Behaviours()) Begin(b);
			Physics();
			if (pointed != entered) {
				if (entered != null) Send(entered, "OnMouseExit", null);
				entered = pointed;
				if (pointed != null) Send(pointed, "OnMouseEnter", null);
			}
			if (clickPointed && pointed != null) Send(pointed, "OnMouseDown", null);
			clickPointed = false;
			foreach (MonoBehaviour b in Behaviours()) {
				Begin(b);
				Call(b, "Update", null);
			}
			drawn.Clear();
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnGUI", null);
			clickX = clickY = null;
			time += Time.deltaTime;
			objects.RemoveAll(o => o.destroyed);
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				LoadLevel(name);
			}
		}

		internal static void Draw(string kind, Rect rect, string text) {
			drawn.Add(new Drawn { kind = kind, rect = rect, text = text });
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Start, once, before the first Update, also for objects made during this frame's contacts.</summary>
		static void Begin(MonoBehaviour b) {
			if (!b.started && b.enabled) {
				b.started = true;
				Call(b, "Start", null);
			}
		}

		static void Send(GameObject go, string message, object arg) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, message, arg);
		}

		static void Call(MonoBehaviour b, string message, object arg) {
			if (!b.enabled) return;
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), message), out m)) {
				m = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				methods[(b.GetType(), message)] = m;
			}
			if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		/// <summary>Moves rigidbodies, then starts a contact for each pair that came to overlap this frame,
		/// swept over the frame's motion so that fast shots don't pass through.</summary>
		static void Physics() {
			foreach (GameObject o in objects) {
				Rigidbody rb = o.GetComponent<Rigidbody>();
				if (rb != null) o.transform.position += rb.velocity * Time.deltaTime;
			}
			List<Collider> colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.rigidbody == null && b.rigidbody == null || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) {
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else {
						Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
						Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
					}
				}
			}
			contacts = now;
			lastPositions = colliders.ToDictionary(c => c, c => c.transform.position);
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 a1 = a.transform.position, b1 = b.transform.position, a0, b0;
			if (!lastPositions.TryGetValue(a, out a0)) a0 = a1;
			if (!lastPositions.TryGetValue(b, out b0)) b0 = b1;
			// The closest the two centres came while moving from their last positions to these.
			Vector3 start = a0 - b0, move = (a1 - b1) - start;
			float length = Vector3.Dot(move, move);
			float t = length > 0 ? Math.Clamp(-Vector3.Dot(start, move) / length, 0, 1) : 0;
			return (start + move * t).magnitude <= a.worldRadius + b.worldRadius;
		}
	}

	public static class GUI {
		public static int depth;
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("Label", position, text); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) {
			Engine.Draw("Button", position, text);
			return Engine.Clicked(position);
		}
		public static void DrawTexture(Rect position, Texture2D image) {
			Engine.Draw("Texture", position, image == null ? null : image.name);
		}
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public static class Time {
		/// <summary>One frame of 60 a second.</summary>
		public static float deltaTime { get { return 1 / 60f; } }
	}

	public static class Input {
		/// <summary>The cursor in screen pixels, origin bottom left; the host sets it.</summary>
		public static Vector3 mousePosition;
		public static bool GetMouseButton(int button) { return Engine.held[button]; }
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Application {
		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void Quit() { Engine.quit = true; }
	}
}
