// Stand-in for the Unity engine (not Unity): the transform hierarchy. Local position and rotation
// are kept under the parent; scale is the object's own and does not pass to its children.
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World }

	public class Transform : Component {
		Transform padre;
		internal List<Transform> hijos = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return padre; }
			set {
				Vector3 posicion = position;
				Quaternion rotacion = rotation;
				if (padre != null) padre.hijos.Remove(this);
				padre = value;
				if (padre != null) padre.hijos.Add(this);
				position = posicion;
				rotation = rotacion;
			}
		}

		public Vector3 position {
			get { return padre == null ? localPosition : padre.position + padre.rotation * localPosition; }
			set { localPosition = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position); }
		}

		public Quaternion rotation {
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform root { get { return padre == null ? this : padre.root; } }

		public Transform Find(string nombre) { return hijos.Find(h => h.name == nombre); }

		public int GetChildCount() { return hijos.Count; }

		public Transform GetChild(int indice) { return hijos[indice]; }

		public void DetachChildren() {
			foreach (Transform hijo in hijos.ToArray()) hijo.parent = null;
		}

		public void Rotate(float x, float y, float z, Space espacio) { rotation = Quaternion.Euler(new Vector3(x, y, z)) * rotation; }

		public void Rotate(Vector3 angulos) { localRotation = localRotation * Quaternion.Euler(angulos); }

		public void LookAt(Transform objetivo) {
			Vector3 d = (objetivo.position - position).normalized;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(new Vector3(-System.MathF.Asin(d.y) * Mathf.Rad2Deg, System.MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0));
		}
	}
}
