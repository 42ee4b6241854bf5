// Stand-in for the Unity engine (not Unity): colliders as boxes with no simulation, trigger
// entries found by overlap each frame, raycasts against the boxes, and cameras that cast rays.
using System;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		// The world box around the transform's position; rotation is ignored.
		internal Bounds bounds { get { return new Bounds(transform.position + center, size); } }

		internal bool Solapa(Collider otro) {
			Bounds a = bounds, b = otro.bounds;
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
		}

		// Distance along the ray to where it enters the box, or -1.
		internal float Entrada(Ray rayo) {
			Bounds b = bounds;
			float[] o = { rayo.origin.x, rayo.origin.y, rayo.origin.z }, d = { rayo.direction.x, rayo.direction.y, rayo.direction.z };
			float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
			float cerca = 0, lejos = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (MathF.Abs(d[i]) < 1e-6f) {
					if (o[i] < min[i] || o[i] > max[i]) return -1;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				cerca = Math.Max(cerca, Math.Min(t1, t2));
				lejos = Math.Min(lejos, Math.Max(t1, t2));
			}
			return cerca <= lejos ? cerca : -1;
		}
	}

	public class Rigidbody : Component {
		public void Sleep() { } // no simulation here, so nothing moves it
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public static bool Raycast(Ray rayo, out RaycastHit hit) {
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Motor.Activos<Collider>()) {
				float t = c.Entrada(rayo);
				if (t > 0 && t < hit.distance) hit = new RaycastHit { collider = c, distance = t };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return Motor.Activos<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
		}
		public static Camera mainCamera { get { return main; } }

		// A 60 degree vertical view; the point is in pixels from the bottom left.
		public Ray ScreenPointToRay(Vector3 punto) {
			float t = MathF.Tan(30 * Mathf.Deg2Rad), mitad = Screen.height / 2f;
			Vector3 local = new Vector3((punto.x - Screen.width / 2f) / mitad * t, (punto.y - mitad) / mitad * t, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
