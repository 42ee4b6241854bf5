// The host's scenes: each builder makes a scene's objects in code, as a scene file would, with the
// field values an editor would set. Art is blank placeholders: named empty textures, box meshes.
using System.Linq;
using UnityEngine;

public static class Escenas {
	// In MenuCero's order: the race scene's vehicles carry these names.
	static readonly string[] vehiculos = { "CocheJugador", "CochePolice", "Williams", "Car75", "CocheWRC", "moto", "Porsche", "dodge2" };
	/// <summary>
	/// Every name here is registered to the same Carrera builder, so all eight circuit scenes are
	/// built alike.
	/// </summary>
	static readonly string[] circuitos = { "escena1", "escena2", "escena3", "escena4", "escena6", "escena7", "escena8", "escena9" };

	/// <summary>
	/// Programa.Main calls this before Motor.Cargar, so each name is registered before the first
	/// scene is asked for.
	/// </summary>
	public static void Registrar() {
		Motor.Registrar("logo", Logo);
		Motor.Registrar("menu0", Menu);
		foreach (string circuito in circuitos) Motor.Registrar(circuito, Carrera);
		Motor.Registrar("galeria", () => new GameObject("Galeria").AddComponent<CargarImagen>());
		Motor.Registrar("vehiculos", Vehiculos);
	}

	/// <summary>
	/// Callers pass world points, usually the parent's position plus an offset, as for
	/// vistaExterior, 3 up and 6 back from its vehicle.
	/// </summary>
	static GameObject Objeto(string nombre, Vector3 posicion, Transform padre = null) {
		GameObject go = new GameObject(nombre);
		go.transform.parent = padre;
		go.transform.position = posicion;
		return go;
	}

	/// <summary>
	/// Every placeholder is 64 by 64 and told apart only by its name; the GUI listing shows one as,
	/// for example, "estrella 64x64".
	/// </summary>
	static Texture Textura(string nombre) { return new Texture2D(64, 64) { name = nombre }; }

	static GUITexture TexturaGUI(string nombre) {
		GUITexture t = new GameObject(nombre).AddComponent<GUITexture>();
		// The object keeps the given name and the texture gets it lower-cased: TexturaGUI("Logo")
		// is an object Logo showing texture logo.
		t.texture = Textura(nombre.ToLowerInvariant());
		return t;
	}

	// Ten custom styles, named for what the scripts draw with them.
	static GUISkin Piel() {
		// A style's place in this list is its index in customStyles.
		string[] nombres = { "texto", "record", "hud", "boton", "salir", "vista", "mas", "menos", "estilo8", "pausa" };
		return new GUISkin { customStyles = nombres.Select(n => new GUIStyle { name = n }).ToArray() };
	}

	static Collider Caja(GameObject go, Vector3 tamanyo, bool disparador) {
		// The collider is an axis-aligned box of this size centred on the object; disparador makes
		// it a trigger rather than a solid box.
		Collider c = go.AddComponent<Collider>();
		c.size = tamanyo;
		c.isTrigger = disparador;
		return c;
	}

	// A box mesh cut into rings along its length: four vertices a ring.
	static Mesh Malla(Vector3 t, int tramos) {
		// Vertex i takes x from i%2, y from (i/2)%2 and its ring i/4 spread along z; with t
		// (2,1,4) and one tramo the 8 vertices run from (-1,-0.5,-2) to (1,0.5,2), ring 0 at z -2
		// and ring 1 at z 2. tramos must be at least 1, since with 0 the float division makes z
		// NaN or infinite. Only vertices are set, no triangles.
		return new Mesh { vertices = Enumerable.Range(0, (tramos + 1) * 4).Select(i =>
			new Vector3((i % 2 - 0.5f) * t.x, (i / 2 % 2 - 0.5f) * t.y, (i / 4 / (float)tramos - 0.5f) * t.z)).ToArray() };
	}

	// A point of the track: a circle of radius 50, driven clockwise from (-50,0,0).
	static Vector3 EnCirculo(float grados) {
		// 0 degrees gives (-50,0,0), 90 gives about (0,0,50), 180 about (50,0,0) and 270 about
		// (0,0,-50).
		float a = grados * Mathf.Deg2Rad;
		return new Vector3(-50 * System.MathF.Cos(a), 0, 50 * System.MathF.Sin(a));
	}

	static void Logo() {
		GUITexture logo = TexturaGUI("Logo");
		logo.gameObject.AddComponent<PantallaLogo>().texturaGiro = logo;
	}

	static void Menu() {
		GameObject menu = new GameObject("Menu");
		MenuCero m = menu.AddComponent<MenuCero>();
		m.skin = Piel();
		m.selTexture = vehiculos.Select(Textura).ToArray();
		m.circuitoTexture = circuitos.Select(Textura).ToArray();
		m.texturaCronometro = Textura("cronometro");
		m.texturaBandera = Textura("bandera");
		m.textEstrella = Textura("estrella");
		m.texturaGiro = TexturaGUI("Giro");
		m.titulo = TexturaGUI("Titulo");
		m.texturaVelocidad = TexturaGUI("Velocidad");
		menu.AddComponent<AudioSource>();
		menu.AddComponent<AdvertisementManager>();
	}

	static void Carrera() {
		GUISkin piel = Piel();
		Transform ruta = new GameObject("Ruta").transform;
		// Points go every 45 degrees from 45 to 360, so Punto0 is near (-35.4,0,35.4) and Punto7
		// falls back on the start point (-50,0,0), where MetaBloque sits.
		for (int k = 0; k < 8; k++) Objeto("Punto" + k, EnCirculo(45 * (k + 1)), ruta);
		GameObject curva = new GameObject("Curva");
		// 32 vertices, one every 11.25 degrees, starting at (-50,0,0).
		curva.AddComponent<MeshFilter>().mesh = new Mesh { vertices = Enumerable.Range(0, 32).Select(i => EnCirculo(i * 360 / 32f)).ToArray() };
		curva.AddComponent<MideBezier>();

		// All eight player vehicles are built at the same start point, each inactive and with its
		// driving script disabled; MenuPantalla receives the whole array.
		GameObject[] jugadores = vehiculos.Select(nombre => {
			GameObject v = Objeto(nombre, new Vector3(-50, 0, -10));
			// MotoScriptJ adds nothing to PlayerCar_Script, so the moto drives like the cars.
			PlayerCar_Script codigo = nombre == "moto" ? v.AddComponent<MotoScriptJ>() : v.AddComponent<PlayerCar_Script>();
			codigo.enabled = false;
			// Player bodies are tagged CronoCoche and rival bodies Crono, so the two kinds can be
			// told apart by tag.
			Caja(Objeto("Carroceria", v.transform.position, v.transform), new Vector3(2, 1, 4), false).gameObject.tag = "CronoCoche";
			Objeto("vistaCamara", v.transform.position + new Vector3(0, 1, 0), v.transform);
			Objeto("vistaExterior", v.transform.position + new Vector3(0, 3, -6), v.transform);
			v.active = false;
			return v;
		}).ToArray();

		Rival("CarComputer3", new Vector3(-56, 0, -30), ruta, false).AddComponent<Rigidbody>();
		// This rival is also the object handed to the Parrilla's ColocarObjetos, with 2 rows and 3
		// columns.
		GameObject plantilla = Rival("CarComputer", new Vector3(-44, 0, -30), ruta, false);
		Rival("WilliamsB", new Vector3(-50, 0, -36), ruta, false);
		Rival("MotoIA", new Vector3(-56, 0, -36), ruta, true);
		ColocarObjetos parrilla = Objeto("Parrilla", new Vector3(-44, 0, -16)).AddComponent<ColocarObjetos>();
		parrilla.objeto = plantilla;
		parrilla.filas = 2;
		parrilla.columnas = 3;

		// Only this camera is tagged MainCamera, the tag Camera.main looks up among active
		// cameras; CameraArriba, 100 up over the circle's centre, has no tag.
		GameObject camara = Objeto("Main Camera", new Vector3(-50, 3, -40));
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
		camara.AddComponent<SmoothFollow>().height = 3;
		camara.AddComponent<AudioListener>();
		camara.AddComponent<OnTouchDown>();
		// Inicio is a child 2 units ahead in z of the camera and has a solid box, so
		// Physics.Raycast can hit it.
		GameObject inicio = Objeto("Inicio", new Vector3(-50, 3, -38), camara.transform);
		inicio.AddComponent<GUIText>();
		Caja(inicio, new Vector3(1, 0.5f, 0.5f), false);
		inicio.AddComponent<InicioControl>().skin = piel;
		GameObject arriba = Objeto("CameraArriba", new Vector3(0, 100, 0));
		arriba.AddComponent<Camera>();
		arriba.AddComponent<CamaraCenital>();

		GameObject semaforo = new GameObject("Semaforo");
		semaforo.AddComponent<Renderer>();
		semaforo.AddComponent<SemaforCambiarC>().textures = new[] { Textura("rojo"), Textura("verde") };
		// Control sits at 180 degrees, opposite MetaBloque; the track runs along z at x ±50, so a
		// 30 by 1 box there lies across it.
		GameObject control = Objeto("Control", new Vector3(50, 0, 0));
		Caja(control, new Vector3(30, 2, 1), true);
		control.AddComponent<CronoControl>().semaforo = semaforo.transform;
		// ZonaLenta is at the 90-degree point, where the track runs along x, so its box is long in
		// z instead.
		Caja(Objeto("ZonaLenta", new Vector3(0, 0, 50)), new Vector3(1, 2, 30), true).gameObject.AddComponent<BajarVelocidad>();
		Caja(Objeto("SueloFin", new Vector3(-50, 0, 40)), new Vector3(10, 2, 10), true).gameObject.AddComponent<SueloFin>();

		GameObject menu = new GameObject("Menu");
		MenuPantalla pausa = menu.AddComponent<MenuPantalla>();
		pausa.vehiculos = jugadores;
		pausa.camara = camara;
		pausa.skin = piel;
		menu.AddComponent<AudioSource>();

		GameObject bandera = new GameObject("Bandera");
		bandera.active = false;
		GameObject meta = Objeto("MetaBloque", new Vector3(-50, 0, 0));
		Caja(meta, new Vector3(30, 2, 1), true);
		Cronometro crono = meta.AddComponent<Cronometro>();
		// Cronometro starts disabled, like the driving scripts, and is wired here to the camera,
		// menu, control, traffic light, curve and flag it works with.
		crono.enabled = false;
		crono.skin = piel;
		crono.textoTiempo = new GameObject("Tiempo").AddComponent<GUIText>();
		crono.camara = camara;
		crono.menu = menu.transform;
		crono.control = control.transform;
		crono.semaforo = semaforo.transform;
		crono.curvaBezier = curva.transform;
		crono.textEstrella = Textura("estrella");
		crono.textBandera = Textura("bandera");
		crono.bandera = bandera;

		GUIText fps = new GameObject("Fps").AddComponent<GUIText>();
		fps.gameObject.AddComponent<MuestraFps>().texto = fps;
		TexturaGUI("Luces").gameObject.AddComponent<CambiarAlpha>();
		GameObject cartel = new GameObject("Cartel");
		cartel.AddComponent<Renderer>().material.mainTexture = Textura("cartel");
		cartel.AddComponent<Tilingnorravex>();
		new GameObject("Foto").AddComponent<SalvaPantalla>();
	}

	// An AI vehicle: its script waits disabled on the route; CambiarColor paints it and its Sphere.
	static GameObject Rival(string nombre, Vector3 posicion, Transform ruta, bool moto) {
		GameObject r = Objeto(nombre, posicion);
		// Every rival gets the CarComputer tag whatever its name.
		r.tag = "CarComputer";
		AICar_Script codigo = moto ? r.AddComponent<AIMoto_Script>() : r.AddComponent<AICar_Script>();
		// AICar_Script follows the children of ruta in order from Punto0 and loops back to it
		// after Punto7; AIMoto_Script drives the same way.
		codigo.ruta = ruta;
		codigo.enabled = false;
		Caja(Objeto("Carroceria", posicion, r.transform), new Vector3(2, 1, 4), false).gameObject.tag = "Crono";
		Objeto("Sphere", posicion + new Vector3(0, 1, 0), r.transform).AddComponent<Renderer>();
		r.AddComponent<Renderer>();
		r.AddComponent<CambiarColor>().mirarEsfera = true;
		return r;
	}

	static void Vehiculos() {
		GameObject camara = Objeto("Main Camera", new Vector3(0, 1, -8));
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
		// Model i stands 12*i along x, so the eight run from (0,0,0) to (84,0,0); its body has i+1
		// tramos, (i+2)*4 vertices, while every wheel mesh has 8.
		camara.AddComponent<MostrarVehiculo>().miraa = vehiculos.Select((nombre, i) => {
			GameObject modelo = Objeto(nombre, new Vector3(12 * i, 0, 0));
			Objeto("Carroceria", modelo.transform.position, modelo.transform).AddComponent<MeshFilter>().mesh = Malla(new Vector3(2, 1, 4), i + 1);
			Objeto("Ruedas", modelo.transform.position, modelo.transform).AddComponent<MeshFilter>().mesh = Malla(new Vector3(2.2f, 0.6f, 3), 1);
			return modelo;
		}).ToArray();
		camara.AddComponent<EscribirAceleracion>();
	}
}
