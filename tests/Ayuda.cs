// Drives the game as a user does: the host's own scenes and commands, in a fresh data folder.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ayuda {
	public static string datos;

	public static void Iniciar(string escena) {
		datos = Path.Combine(Path.GetTempPath(), "juego-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(datos);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", datos);
		// The tests look for the English labels, whatever the machine's language.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		Motor.salir = false;
		Escenas.Registrar();
		Motor.Cargar(escena);
		Ejecutar("wait 0.02");
	}

	public static void Ejecutar(params string[] lineas) {
		foreach (string l in lineas) Programa.Ejecutar(l, TextWriter.Null);
	}

	// By its text, or by its style written as "[style]".
	public static ElementoGUI Elemento(string texto) { return GUI.elementos.First(e => e.texto == texto || "[" + e.estilo + "]" == texto); }

	public static bool Hay(string texto) { return GUI.elementos.Any(e => e.texto == texto); }

	// A click on the centre of what the last frame drew with this text, then a frame to show the result.
	public static void Pulsar(string texto) {
		Rect r = Elemento(texto).rect;
		Ejecutar(Clic(r.x + r.width / 2, r.y + r.height / 2), "wait 0.02");
	}

	public static string Clic(float x, float y) { return FormattableString.Invariant($"click {x} {y}"); }

	// A race scene with the choice that the menu saves, in English.
	public static void Carrera(string escena, string coche, int tipoCarrera) {
		Iniciar("logo");
		PlayerPrefs.SetString("cadCocheSeleccionado", coche);
		PlayerPrefs.SetInt("tipoCarrera", tipoCarrera);
		PlayerPrefs.SetInt("Lenguaje", 1);
		Motor.Cargar(escena);
		Ejecutar("wait 0.02");
	}

	// A tap on the countdown, then the words go by until the race starts.
	public static void Empezar() { Ejecutar("touch 400 240", "wait 6.1"); }

	public static T De<T>(string objeto) where T : Component { return GameObject.Find(objeto).GetComponent<T>(); }
}
