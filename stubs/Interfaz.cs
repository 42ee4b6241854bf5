// Stand-in for the Unity engine (not Unity): the immediate-mode GUI, which records what each call
// draws and hands the frame's click to the first control that holds it, and the GUI elements.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle {
		public string name = "";
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	// One thing drawn by the GUI in the last frame, its rect in screen pixels from the top left.
	public struct ElementoGUI {
		public string tipo, texto, estilo;
		public Rect rect;
		public override string ToString() { return tipo + " \"" + texto + "\" " + (estilo != null ? "[" + estilo + "] " : "") + rect; }
	}

	public static class GUI {
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static readonly List<ElementoGUI> elementos = new List<ElementoGUI>();
		static Vector2 origen;
		static bool clicUsado;

		internal static void Comenzar() {
			elementos.Clear();
			clicUsado = false;
		}

		static Rect Dibujar(string tipo, string texto, Rect r, GUIStyle estilo) {
			Rect absoluto = new Rect(r.x + origen.x, r.y + origen.y, r.width, r.height);
			elementos.Add(new ElementoGUI { tipo = tipo, texto = texto, estilo = estilo == null ? null : estilo.name, rect = absoluto });
			return absoluto;
		}

		static string Nombre(Texture t) { return t ? (t.name + " " + t.width + "x" + t.height).Trim() : "(none)"; }

		// True when the frame's click, not yet used, falls in the rect; it is then used up.
		static bool Pulsado(Rect absoluto) {
			if (clicUsado || Input.clic == null || !absoluto.Contains(Input.clic.Value)) return false;
			clicUsado = true;
			return true;
		}

		public static void Label(Rect r, string texto) { Label(r, texto, null); }
		public static void Label(Rect r, string texto, GUIStyle estilo) { Dibujar("Label", texto, r, estilo); }
		public static void Box(Rect r, Texture textura) { Dibujar("Box", Nombre(textura), r, null); }
		public static void DrawTexture(Rect r, Texture textura) { Dibujar("DrawTexture", Nombre(textura), r, null); }

		public static bool Button(Rect r, string texto) { return Button(r, texto, null); }
		public static bool Button(Rect r, string texto, GUIStyle estilo) { return Pulsado(Dibujar("Button", texto, r, estilo)); }

		public static int SelectionGrid(Rect r, int seleccion, Texture[] imagenes, int columnas) {
			int filas = (imagenes.Length + columnas - 1) / columnas;
			float ancho = r.width / columnas, alto = r.height / filas;
			for (int i = 0; i < imagenes.Length; i++) {
				Rect celda = new Rect(r.x + ancho * (i % columnas), r.y + alto * (i / columnas), ancho, alto);
				if (Pulsado(Dibujar(i == seleccion ? "Cell*" : "Cell", Nombre(imagenes[i]), celda, null))) seleccion = i;
			}
			return seleccion;
		}

		public static float HorizontalSlider(Rect r, float valor, float min, float max) {
			Rect absoluto = Dibujar("Slider", valor.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture), r, null);
			if (Pulsado(absoluto)) valor = min + (Input.clic.Value.x - absoluto.x) / absoluto.width * (max - min);
			return valor;
		}

		// The window's function runs at once; its rects are relative to the window.
		public static Rect Window(int id, Rect r, WindowFunction funcion, string titulo) {
			Dibujar("Window", titulo, r, null);
			Vector2 antes = origen;
			origen = new Vector2(antes.x + r.x, antes.y + r.y);
			funcion(id);
			origen = antes;
			return r;
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}
}
