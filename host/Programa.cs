// The game's start: builds the scene named on the command line (logo by default) and runs frames
// on the commands read from standard input, printing what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Programa {
	public static void Main(string[] args) {
		Escenas.Registrar();
		Motor.Cargar(args.Length > 0 ? args[0] : "logo");
		string linea;
		// Stops on Motor.salir, at the end of input or when Ejecutar returns false; salir is
		// checked first, so no line is read after the game quits.
		while (!Motor.salir && (linea = Console.ReadLine()) != null && Ejecutar(linea, Console.Out)) { }
	}

	// Runs one command; false when the game should stop.
	public static bool Ejecutar(string linea, TextWriter salida) {
		string[] p = linea.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// A blank or empty line does nothing and keeps the game going.
		if (p.Length == 0) return true;
		// Only key takes a name; for every other command, known or not, each argument must parse
		// as an invariant-culture number or float.Parse throws.
		float[] n = p[0] == "key" ? null : p.Skip(1).Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray();
		switch (p[0]) {
			case "wait":
				// wait S runs round(S / Motor.Paso) frames, stopping early if the game quits.
				for (int i = 0; i < Math.Round(n[0] / Motor.Paso) && !Motor.salir; i++) Cuadro(salida);
				break;
			case "click":
				Input.Clic(n[0], n[1]);
				Cuadro(salida);
				break;
			case "touch":
				// touch X Y [S] holds for round(S / Paso) frames, at least one: the first Began,
				// the rest Stationary, then one more frame Ended; with no S that is two frames.
				int cuadros = n.Length > 2 ? Math.Max(1, (int)Math.Round(n[2] / Motor.Paso)) : 1;
				for (int i = 0; i < cuadros && !Motor.salir; i++) Tocar(n[0], n[1], 0, i == 0 ? TouchPhase.Began : TouchPhase.Stationary, salida);
				Tocar(n[0], n[1], 0, TouchPhase.Ended, salida);
				break;
			case "swipe":
				Tocar(n[0], n[1], 0, TouchPhase.Began, salida);
				// The Moved frame carries the whole horizontal travel as its delta: swipe 100 200
				// 300 gives a delta of (200,0) at (300,200).
				Tocar(n[2], n[1], n[2] - n[0], TouchPhase.Moved, salida);
				Tocar(n[2], n[1], 0, TouchPhase.Ended, salida);
				break;
			case "key":
				Input.PulsarTecla(p[1]);
				Cuadro(salida);
				break;
			case "tilt":
				// tilt runs no frame; the acceleration stays until set again.
				Input.acceleration = new Vector3(n[0], n[1], n[2]);
				break;
			case "show":
				Mostrar(salida);
				break;
			case "quit":
				return false;
			default:
				salida.WriteLine("unknown command: " + p[0]);
				break;
		}
		return !Motor.salir;
	}

	// A finger at X Y from the top left; Unity's touches count from the bottom left.
	static void Tocar(float x, float y, float dx, TouchPhase fase, TextWriter salida) {
		if (Motor.salir) return;
		// With Screen.height 480, a finger at (100,100) becomes (100,380).
		Input.Tocar(new Touch { position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, 0), phase = fase });
		Cuadro(salida);
	}

	static void Cuadro(TextWriter salida) {
		string escena = Application.loadedLevelName;
		Motor.Cuadro();
		// The name is read before and after the frame, so a scene change during it is printed
		// once.
		if (Application.loadedLevelName != escena) salida.WriteLine("scene: " + Application.loadedLevelName);
		if (Motor.salir) salida.WriteLine("Application.Quit");
	}

	static void Mostrar(TextWriter salida) {
		salida.WriteLine("scene " + Application.loadedLevelName + "  time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (ElementoGUI e in GUI.elementos) salida.WriteLine("  " + e);
		foreach (GUIText texto in Motor.Activos<GUIText>())
			salida.WriteLine("  GUIText " + texto.name + " \"" + texto.text + "\"");
		foreach (GUITexture t in Motor.Activos<GUITexture>().Where(t => t.enabled))
			salida.WriteLine("  GUITexture " + t.name + " " + (t.texture ? t.texture.name : "(none)") + " " + t.pixelInset + " " + t.color);
		foreach (Transform t in Motor.Activos<Transform>().Where(t => t.parent == null))
			salida.WriteLine("  object " + t.name + " " + t.position + " rot " + t.eulerAngles);
	}
}
