// A plain stand-in for Unity's engine: the frame loop that the host drives, time, keys and scenes.
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// What the GUI showed in the last frame, one line a call.
		public static readonly List<string> screen = new List<string>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static string clicked;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Releases every key, then runs that many frames with these keys held.
		public static void Run(int frames, params KeyCode[] keys) {
			Input.held.Clear();
			for (int i = 0; i < frames; i++) Frame(null, keys);
		}

		// Runs one frame in which the GUI button with this text is clicked.
		public static void Click(string text) => Frame(text);

		static void Frame(string click, params KeyCode[] keys) {
			Input.before = Input.held;
			Input.held = new HashSet<KeyCode>(keys);
			clicked = click;
			screen.Clear();
			List<Component> all = scene.SelectMany(o => o.components).ToList();
			foreach (Component c in all.Where(c => !c.started)) {
				c.started = true;
				Call(c, "Start");
			}
			foreach (Component c in all) Call(c, "Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(due);
				Call(due.target, due.method);
			}
			Collide();
			foreach (Component c in all) Call(c, "OnGUI");
			foreach (GameObject o in doomed) {
				o.destroyed = true;
				scene.Remove(o);
			}
			doomed.Clear();
			Time.time += Time.deltaTime;
		}

		// Scripts keep their messages private: they are found by name.
		static void Call(Component c, string method, params object[] args) {
			if (!c.gone) c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
		}

		// OnCollisionEnter goes to both objects in the frame in which their boxes begin to overlap.
		static void Collide() {
			var now = new HashSet<(Collider, Collider)>();
			Collider[] boxes = scene.Select(o => o.collider).Where(c => c != null).ToArray();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (Overlap(boxes[i].bounds, boxes[j].bounds) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j]))) {
						Touch(boxes[i].gameObject, boxes[j].gameObject);
						Touch(boxes[j].gameObject, boxes[i].gameObject);
					}
			touching = now;
		}

		static bool Overlap(Bounds a, Bounds b) {
			for (int k = 0; k < 3; k++)
				if (a.max[k] < b.min[k] || b.max[k] < a.min[k]) return false;
			return true;
		}

		static void Touch(GameObject self, GameObject other) {
			foreach (Component c in self.components) Call(c, "OnCollisionEnter", new Collision { gameObject = other });
		}
	}

	public static class Application {
		// The current scene's objects go, and the scene registered under that name is built.
		public static void LoadLevel(string name) {
			foreach (GameObject o in PlayerLoop.scene) o.destroyed = true;
			PlayerLoop.scene.Clear();
			PlayerLoop.scenes[name]();
		}
	}

	public static class Time {
		public static float deltaTime => 1 / 60f;
		public static float time { get; internal set; }
	}

	public enum KeyCode { Mouse0, Mouse1, Tab, E, R, T, Y }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
	}
}
