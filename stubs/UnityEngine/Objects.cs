// A plain stand-in for Unity's engine: objects, components and the parts that the scripts put on them.
namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool gone => destroyed;

		static bool Live(Object o) => (object)o != null && !o.gone;
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) => Live(a) || Live(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Live(o);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)", original.tag);
			// Each component is a memberwise copy, so a field that pointed at the original's own
			// objects still points there; Unity's Instantiate points such references at the copy's
			// own objects.
			copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(GameObject obj) => PlayerLoop.doomed.Add(obj);
	}

	public class GameObject : Object {
		public string tag;
		internal List<Component> components = new List<Component>();

		// A prefab stays outside the scene until Instantiate copies it in.
		public GameObject(string name = "GameObject", string tag = "Untagged", bool prefab = false) {
			this.name = name;
			// The second argument is the tag here; Unity's GameObject constructor has no tag
			// argument and takes component types after the name.
			this.tag = tag;
			AddComponent<Transform>();
			if (!prefab) PlayerLoop.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.scene.Find(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.scene.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool started;
		internal override bool gone => gameObject.gone;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public Animation animation => gameObject.GetComponent<Animation>();

		internal Component CopyTo(GameObject copy) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = copy;
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * Vector3.forward;
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class ParticleSystem : Component { }

	public class Animation : Behaviour {
		public string clip, playing;
		public void Play() => playing = clip;
		public void Play(string animation) => playing = animation;
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
		// Draws only in the editor's scene view, which is not here.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
