// Stand-in for the Unity engine (not Unity): objects, components and behaviours, with the messages
// that the game's scripts receive. The frame loop that sends them is in Motor.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string nombre = "";
		internal bool destruido;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		public static implicit operator bool(Object o) { return o != null && !o.destruido; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copia = ((GameObject)original).Clonar(null);
			copia.name = original.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			Motor.Activar(copia);
			return copia;
		}

		public static void Destroy(Object o) { Motor.porDestruir.Add(o); }
	}

	public sealed class GameObject : Object {
		internal List<Component> componentes = new List<Component>();
		bool activo = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string nombre) {
			name = nombre;
			transform = new Transform();
			transform.gameObject = this;
			componentes.Add(transform);
			Motor.objetos.Add(this);
		}

		public bool active {
			get { return activo; }
			set {
				if (activo == value) return;
				activo = value;
				if (value) Motor.Activar(this);
			}
		}

		internal bool activeInHierarchy { get { return activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActiveRecursively(bool valor) {
			foreach (Transform hijo in transform.hijos) hijo.gameObject.SetActiveRecursively(valor);
			active = valor;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return componentes.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> lista = new List<T>(componentes.OfType<T>());
			foreach (Transform hijo in transform.hijos) lista.AddRange(hijo.gameObject.GetComponentsInChildren<T>());
			return lista.ToArray();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			componentes.Add(c);
			Motor.Anyadido(c);
			return c;
		}

		public void SendMessage(string metodo) {
			foreach (MonoBehaviour mb in componentes.OfType<MonoBehaviour>().ToList()) Motor.Enviar(mb, metodo);
		}

		// Only active objects; "A/B" walks from an object named A to its child B, "/A" takes a root.
		public static GameObject Find(string ruta) {
			bool raiz = ruta.StartsWith("/");
			string[] partes = ruta.TrimStart('/').Split('/');
			foreach (GameObject go in Motor.objetos) {
				if (go.name != partes[0] || (raiz && go.transform.parent != null)) continue;
				Transform t = go.transform;
				for (int i = 1; i < partes.Length && t != null; i++) t = t.Find(partes[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string etiqueta) {
			return Motor.objetos.Where(go => go.tag == etiqueta && go.activeInHierarchy).ToArray();
		}

		internal GameObject Clonar(Transform padre) {
			GameObject copia = new GameObject(name);
			copia.tag = tag;
			copia.activo = activo;
			copia.transform.parent = padre;
			copia.transform.localPosition = transform.localPosition;
			copia.transform.localRotation = transform.localRotation;
			copia.transform.localScale = transform.localScale;
			foreach (Component c in componentes) {
				if (c is Transform) continue;
				Component nuevo = (Component)Activator.CreateInstance(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var campo in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						campo.SetValue(nuevo, campo.GetValue(c));
				if (c is Behaviour) ((Behaviour)nuevo).enabled = ((Behaviour)c).enabled;
				nuevo.gameObject = copia;
				nuevo.Copiado();
				copia.componentes.Add(nuevo);
			}
			foreach (Transform hijo in transform.hijos) hijo.gameObject.Clonar(copia.transform);
			return copia;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// A copy made by Instantiate gets its own copies of what it must not share.
		internal virtual void Copiado() { }
	}

	public class Behaviour : Component {
		bool activado = true;
		internal bool despierto, iniciado;

		public bool enabled {
			get { return activado; }
			set {
				if (activado == value) return;
				activado = value;
				if (value && despierto && gameObject.activeInHierarchy && this is MonoBehaviour) Motor.Enviar((MonoBehaviour)this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object mensaje) { Debug.Log(mensaje); }
	}
}
