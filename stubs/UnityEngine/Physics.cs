// A plain stand-in for Unity's engine: box colliders, rays, collisions and what the camera sees.
namespace UnityEngine {
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		/// <summary>
		/// An axis-aligned box of this size centred on the object's position, ignoring its
		/// rotation; in Unity, bounds encloses the collider as rotated in the world.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, size);
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Vector3 point;
		public Transform transform;
		public float distance;
	}

	public static class Physics {
		// The nearest live box that the ray enters.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (GameObject o in PlayerLoop.scene) {
				if (o.collider == null) continue;
				Bounds box = o.collider.bounds;
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				for (int k = 0; k < 3; k++) {
					float from = origin[k], d = direction[k], min = box.min[k], max = box.max[k];
					if (d == 0) {
						if (from < min || from > max) leave = float.NegativeInfinity;
						continue;
					}
					enter = Math.Max(enter, Math.Min((min - from) / d, (max - from) / d));
					leave = Math.Min(leave, Math.Max((min - from) / d, (max - from) / d));
				}
				if (enter >= 0 && enter <= leave && enter < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + direction * enter, transform = o.transform, distance = enter };
			}
			return hitInfo.transform != null;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		float aspect => (float)Screen.width / Screen.height;

		// Pixels from the bottom left, and the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			Quaternion r = transform.rotation;
			float depth = Vector3.Dot(d, transform.forward), k = MathF.Tan(fieldOfView * MathF.PI / 360) * depth;
			return new Vector3((Vector3.Dot(d, r * Vector3.right) / (k * aspect) + 1) * Screen.width / 2, (Vector3.Dot(d, r * Vector3.up) / k + 1) * Screen.height / 2, depth);
		}

		internal Plane[] FrustumPlanes() {
			float v = fieldOfView * MathF.PI / 360, h = MathF.Atan(MathF.Tan(v) * aspect);
			Quaternion r = transform.rotation;
			Vector3 p = transform.position, f = transform.forward;
			return new[] {
				new Plane(r * new Vector3(MathF.Cos(h), 0, MathF.Sin(h)), p),
				new Plane(r * new Vector3(-MathF.Cos(h), 0, MathF.Sin(h)), p),
				new Plane(r * new Vector3(0, MathF.Cos(v), MathF.Sin(v)), p),
				new Plane(r * new Vector3(0, -MathF.Cos(v), MathF.Sin(v)), p),
				new Plane(f, p + f * nearClipPlane),
				new Plane(f * -1, p + f * farClipPlane),
			};
		}
	}

	public static class GeometryUtility {
		public static Plane[] CalculateFrustumPlanes(Camera camera) => camera.FrustumPlanes();

		// A box is out of view when it lies wholly behind one of the planes.
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
			Vector3 n, e = bounds.size * 0.5f;
			foreach (Plane p in planes) {
				n = p.normal;
				if (Vector3.Dot(n, bounds.center) + p.distance + MathF.Abs(n.x) * e.x + MathF.Abs(n.y) * e.y + MathF.Abs(n.z) * e.z < 0) return false;
			}
			return true;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed, writable sizes here; in Unity, Screen.width and Screen.height are read-only and
		/// follow the actual window.
		/// </summary>
		public static int width = 1024, height = 768;
		public static bool lockCursor;
	}
}
