using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Ayuda;

public class CarreraTests {
	[Fact]
	public void CountdownFollowsTheDemoCarThenTapsStartTheRaceInTheSavedView() {
		Carrera("escena1", "CocheWRC", 0);
		PlayerPrefs.SetInt("vista", 2);
		Ejecutar("wait 1");
		SmoothFollow camara = De<SmoothFollow>("Main Camera");
		Assert.Equal("CarComputer3", camara.target.name);
		Assert.True(camara.target.position.z > -29);
		Ejecutar("touch 400 240");
		Assert.Equal("ON YOUR MARK", De<GUIText>("Main Camera/Inicio").text);
		Assert.Equal("CocheWRC", camara.target.name);
		Assert.Null(GameObject.Find("CarComputer3"));
		Ejecutar("click 400 240");
		Assert.Equal("SET", De<GUIText>("Main Camera/Inicio").text);
		Ejecutar("wait 2.1");
		Assert.Equal("GO", De<GUIText>("Main Camera/Inicio").text);
		Ejecutar("wait 2.1");
		Assert.Null(GameObject.Find("Main Camera/Inicio"));
		Assert.True(De<Cronometro>("MetaBloque").enabled);
		Assert.True(De<PlayerCar_Script>("CocheWRC").enabled);
		Assert.True(De<AICar_Script>("CarComput0").enabled);
		Assert.Equal("vistaCamara", camara.transform.parent.name);
	}

	[Fact]
	public void GridClonesSixRivalsWithTheirOwnNamesNoneInATimeTrialAndBikesForTheMoto() {
		Carrera("escena1", "CocheWRC", 0);
		string[] rivales = GameObject.FindGameObjectsWithTag("CarComputer").Select(g => g.name).Where(n => n.StartsWith("CarComput") && n.Length == 10).ToArray();
		Assert.Equal(new[] { "CarComput0", "CarComput1", "CarComput2", "CarComput3", "CarComput4", "CarComput5" }, rivales.OrderBy(n => n));

		Carrera("escena1", "CocheWRC", 1);
		// Only the four templates: no rival was cloned.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("CarComputer").Length);
		Ejecutar("touch 400 240");
		Assert.Empty(GameObject.FindGameObjectsWithTag("CarComputer"));

		Carrera("escena3", "moto", 0);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("CarComputer").Count(g => g.name.StartsWith("MotComput") && g.GetComponent<AIMoto_Script>()));
	}

	[Fact]
	public void TiltAndAHeldTouchDriveLapsToTheEndWindowThenJugarEarnsALapAndTheMenuShowsTheRecord() {
		Carrera("escena1", "Porsche", 0);
		PlayerPrefs.SetInt("circuitoSeleccionado", 0);
		Empezar();
		Ejecutar("tilt 0.1 0 0", "touch 600 240 5");
		Transform coche = GameObject.Find("Porsche").transform, camara = GameObject.Find("Main Camera").transform;
		Assert.True(coche.position.x > -40);
		Assert.InRange(Vector3.Distance(coche.position, new Vector3(0, 0, -10)), 48, 52);
		Assert.InRange(Vector3.Distance(camara.position, coche.position), 10, 11);
		Assert.Equal(coche.position.x, GameObject.Find("CameraArriba").transform.position.x);
		Ejecutar("touch 600 240 30");
		Assert.True(Hay("Abandonar"));
		Assert.True(Hay("winner:Porsche"));
		Pulsar("Jugar");
		Assert.NotNull(GameObject.Find("Main Camera/Inicio"));
		Assert.True(PlayerPrefs.GetFloat("totalKms") > 600);
		Ejecutar("key Escape", "wait 0.02");
		Assert.Equal("menu0", Application.loadedLevelName);
		Assert.Contains(GUI.elementos, e => e.texto.StartsWith("Porsche 0:"));
		Pulsar("PLAY");
		Assert.True(Hay("LAPS 2"));
	}

	[Fact]
	public void TimeTrialWithTheMotoOnEscena3RunsToTheEndAndAbandonarGoesToTheMenu() {
		Carrera("escena3", "moto", 1);
		Empezar();
		Assert.True(De<MotoScriptJ>("moto").enabled);
		Ejecutar("tilt 0.1 0 0", "touch 600 240 100");
		Assert.True(Hay("Abandonar"));
		Pulsar("Abandonar");
		Assert.Equal("menu0", Application.loadedLevelName);
		Assert.True(File.Exists(Path.Combine(datos, "escena3.dat")));
	}

	// Puts the player's car away from every trigger for a frame, then into the named one.
	static void Pasar(string coche, string objeto) {
		Transform t = GameObject.Find(coche).transform;
		t.position = new Vector3(0, 0, -100);
		Ejecutar("wait 0.02");
		t.position = GameObject.Find(objeto).transform.position;
		Ejecutar("wait 0.04");
	}

	[Fact]
	public void ALapCountsOnlyAfterTheCheckpointAndATimeTrialRecordAddsALap() {
		Carrera("escena2", "Car75", 1);
		Empezar();
		Assert.Equal("rojo", De<Renderer>("Semaforo").material.mainTexture.name);
		// Another vehicle finishes the two laps before the player's record makes them three.
		GameObject otro = new GameObject("Otro");
		otro.AddComponent<Collider>().size = new Vector3(2, 1, 4);
		otro.tag = "Crono";
		for (int i = 0; i < 3; i++) Pasar("Otro", "MetaBloque");
		Pasar("Car75", "MetaBloque");
		Ejecutar("wait 1");
		Pasar("Car75", "MetaBloque");
		Assert.True(Hay("lap: 1/2"));
		Pasar("Car75", "Control");
		Assert.Equal("verde", De<Renderer>("Semaforo").material.mainTexture.name);
		Ejecutar("wait 1");
		Pasar("Car75", "MetaBloque");
		Assert.True(Hay("lap: 2/3"));
		Assert.True(Hay("NEW RECORD!! "));
		// Once finished it is not timed again, so two slower laps end the race second.
		Pasar("Otro", "MetaBloque");
		for (int i = 0; i < 2; i++) {
			Pasar("Car75", "Control");
			Ejecutar("wait 3");
			Pasar("Car75", "MetaBloque");
		}
		Assert.Contains(GUI.elementos, e => e.texto.StartsWith("your position2 "));
	}

	[Fact]
	public void PositionCountsTheRivalsWithAsManyLaps() {
		Carrera("escena1", "dodge2", 0);
		Empezar();
		De<AICar_Script>("CarComput0").enabled = false;
		Pasar("CarComput0", "MetaBloque");
		Pasar("dodge2", "MetaBloque");
		Pasar("CarComput0", "MetaBloque");
		Pasar("dodge2", "Control");
		Pasar("dodge2", "MetaBloque");
		Assert.Contains(GUI.elementos, e => e.texto.StartsWith("pos: 2/"));
	}

	[Fact]
	public void SlowZoneCutsAnAIsRPMForAWhileAndTheRespawnFloorPutsVehiclesBack() {
		Carrera("escena1", "CocheWRC", 0);
		Empezar();
		AICar_Script ia = De<AICar_Script>("CarComput0");
		Ejecutar("wait 5");
		ia.transform.position = GameObject.Find("ZonaLenta").transform.position;
		Ejecutar("wait 0.04");
		Assert.InRange(ia.MenosEngineRPM, 1400, 1500);
		Assert.True(ia.EngineRPM <= 1600);
		Ejecutar("wait 4");
		Assert.Equal(0, ia.MenosEngineRPM);

		ia.transform.position = GameObject.Find("SueloFin").transform.position;
		Ejecutar("wait 0.04");
		Assert.Contains(GameObject.Find("Ruta").GetComponentsInChildren<Transform>(), p => Vector3.Distance(p.position, ia.transform.position) < 1);
		Ejecutar("touch 600 240 3.4");
		Assert.True(GameObject.Find("CocheWRC").transform.position.z < 0);
	}

	[Fact]
	public void PauseStopsTimeAndItsWindowAppliesSettingsTogglesSoundResetsFilesRestartsAndLeaves() {
		Carrera("escena1", "CocheWRC", 0);
		Empezar();
		File.WriteAllText(Path.Combine(datos, "escena4.dat"), "");
		PlayerPrefs.SetInt("CocheWRC", 3);
		Pulsar("[pausa]");
		Assert.Equal(0, Time.timeScale);
		float t = Time.time;
		Ejecutar("wait 1");
		Assert.Equal(t, Time.time);
		Rect[] barras = GUI.elementos.Where(e => e.tipo == "Slider").Select(e => e.rect).ToArray();
		Ejecutar(Clic(barras[0].x + barras[0].width - 1, barras[0].y + 1), Clic(barras[1].x, barras[1].y + 1));
		Pulsar("CONTINUE");
		Assert.Equal(1, Time.timeScale);
		Assert.InRange(De<PlayerCar_Script>("CocheWRC").sensH, 9.9f, 10);
		Assert.Equal(0, De<AudioSource>("Menu").volume);

		Pulsar("[pausa]");
		Pulsar("Sound ON/OFF");
		Assert.False(De<AudioListener>("Main Camera").enabled);
		Assert.Equal(0, AudioListener.volume);
		Pulsar("Sound ON/OFF");
		Pulsar("Reset Files");
		Assert.False(File.Exists(Path.Combine(datos, "escena4.dat")));
		Assert.Equal(0, PlayerPrefs.GetInt("CocheWRC"));
		Pulsar("RESTART");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("Main Camera/Inicio"));
		Pulsar("[pausa]");
		Pulsar("LEAVE");
		Assert.Equal("menu0", Application.loadedLevelName);

		Motor.Cargar("escena1");
		Ejecutar("wait 0.02");
		Pulsar("[pausa]");
		Ejecutar("key Escape");
		Assert.Equal("menu0", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ViewButtonCyclesSevenViewsAndTheLastIsSaved() {
		Carrera("escena1", "CocheWRC", 0);
		Empezar();
		Pulsar("[vista]");
		Pulsar("[vista]");
		Assert.Equal("vistaCamara", GameObject.Find("Main Camera").transform.parent.name);
		Pulsar("[vista]");
		Assert.Equal("vistaExterior", GameObject.Find("Main Camera").transform.parent.name);
		for (int i = 0; i < 4; i++) Pulsar("[vista]");
		Assert.Equal(0, De<Cronometro>("MetaBloque").indVista);
		Pulsar("[vista]");
		Ejecutar("key Escape", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("vista"));
	}
}
