// Stand-in for the Unity engine (not Unity): the application, saved preferences, time, the
// screen and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum RuntimePlatform { Android, IPhonePlayer, WindowsWebPlayer }

	public enum SystemLanguage { English, French, Spanish }

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Always Android here, unlike Unity, which reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string unityVersion { get { return "4.6.9f1"; } }

		// The folder named by PERSISTENT_DATA_PATH, else one under the user's local data.
		public static string persistentDataPath {
			get {
				string ruta = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(ruta))
					ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "JuegoCarreras");
				Directory.CreateDirectory(ruta);
				return ruta;
			}
		}

		public static SystemLanguage systemLanguage {
			get {
				string idioma = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				// Any culture but Spanish or French gives English here, while Unity names the
				// system's own language.
				return idioma == "es" ? SystemLanguage.Spanish : idioma == "fr" ? SystemLanguage.French : SystemLanguage.English;
			}
		}

		public static void LoadLevel(string nombre) { Motor.nivelPendiente = nombre; }
		public static void Quit() { Motor.salir = true; }
		public static void CaptureScreenshot(string fichero) { Motor.captura = fichero; }
	}

	// Kept in a file in persistentDataPath, one "kind<TAB>key<TAB>value" line a key.
	public static class PlayerPrefs {
		static string Fichero { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string[]> Leer() {
			if (!File.Exists(Fichero)) return new Dictionary<string, string[]>();
			return File.ReadAllLines(Fichero).Select(l => l.Split('\t')).ToDictionary(p => p[1]);
		}

		static string Obtener(string clave, string tipo) {
			string[] p;
			return Leer().TryGetValue(clave, out p) && p[0] == tipo ? p[2] : null;
		}

		static void Poner(string clave, string tipo, string valor) {
			Dictionary<string, string[]> todo = Leer();
			todo[clave] = new[] { tipo, clave, valor };
			File.WriteAllLines(Fichero, todo.Values.Select(p => string.Join("\t", p)));
		}

		public static int GetInt(string clave) { return int.Parse(Obtener(clave, "int") ?? "0"); }
		public static float GetFloat(string clave) { return float.Parse(Obtener(clave, "float") ?? "0", CultureInfo.InvariantCulture); }
		public static string GetString(string clave) { return Obtener(clave, "string") ?? ""; }
		public static void SetInt(string clave, int valor) { Poner(clave, "int", valor.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string clave, float valor) { Poner(clave, "float", valor.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string clave, string valor) { Poner(clave, "string", valor); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float timeScale = 1;
		/// <summary>
		/// A fixed step scaled by timeScale, where Unity measures the last frame's time.
		/// </summary>
		public static float deltaTime { get { return Motor.Paso * timeScale; } }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 480 here; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static bool showCursor = true;
	}

	public static class Debug {
		public static void Log(object mensaje) { Console.Error.WriteLine(mensaje); }
	}
}
