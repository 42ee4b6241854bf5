// Stand-in for the Unity engine (not Unity): input that the host sets for each frame. Keys, the
// click and the touches last one frame; the acceleration stays as set.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Escape, K }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		static readonly HashSet<string> teclas = new HashSet<string>();
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static Vector3 acceleration { get; set; }
		// The click of this frame, in GUI pixels from the top left; null when there is none.
		internal static Vector2? clic { get; private set; }

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int indice) { return touches[indice]; }
		public static bool GetKey(KeyCode tecla) { return GetKey(tecla.ToString()); }
		public static bool GetKey(string nombre) { return teclas.Contains(nombre.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode tecla) { return GetKey(tecla); }
		public static bool anyKey { get { return teclas.Count > 0; } }
		public static bool GetMouseButtonDown(int boton) { return boton == 0 && clic != null; }

		public static void PulsarTecla(string nombre) { teclas.Add(nombre.ToLowerInvariant()); }
		public static void Clic(float x, float y) { clic = new Vector2(x, y); }
		public static void Tocar(Touch toque) { touches = new[] { toque }; }

		internal static void Limpiar() {
			teclas.Clear();
			clic = null;
			touches = new Touch[0];
		}
	}
}
