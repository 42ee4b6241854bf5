/*
 * Xunit tests drive the logo and menu scenes through the Ayuda helpers and check the loaded level,
 * saved PlayerPrefs and shown labels. They cover leaving the logo, storing a chosen vehicle and
 * race, swipes cycling choices, and reading a circuit record from a binary file.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Ayuda;

public class MenuTests {
	[Fact]
	public void LogoGoesToMenuOnAKeyOrAfterThreeSeconds() {
		Iniciar("logo");
		Ejecutar("key Space");
		Assert.Equal("menu0", Application.loadedLevelName);
		Iniciar("logo");
		Ejecutar("wait 2.9");
		Assert.Equal("logo", Application.loadedLevelName);
		// The extra 0.2 brings the total wait to 3.1 seconds, past the three-second limit.
		Ejecutar("wait 0.2");
		Assert.Equal("menu0", Application.loadedLevelName);
	}

	[Fact]
	public void ChosenVehicleAndRaceAreSavedAndTheCircuitLoadsThenExitCountsALaunch() {
		Iniciar("menu0");
		Pulsar("VEHICLES");
		Pulsar("Williams 64x64");
		Pulsar("PLAY");
		Pulsar("RACE");
		Assert.Equal("escena1", Application.loadedLevelName);
		Assert.Equal("Williams", PlayerPrefs.GetString("cadCocheSeleccionado"));
		Assert.Equal(2, PlayerPrefs.GetInt("cocheSeleccionado"));
		Assert.Equal(0, PlayerPrefs.GetInt("circuitoSeleccionado"));
		Assert.Equal(0, PlayerPrefs.GetInt("tipoCarrera"));

		// Reloading the menu checks that the stored vehicle is shown again.
		Motor.Cargar("menu0");
		Ejecutar("wait 0.02");
		Assert.True(Hay("Williams 64x64"));
		Pulsar("EXIT");
		Assert.Equal(1, PlayerPrefs.GetInt("Player Score"));
		Assert.True(Motor.salir);
	}

	[Fact]
	public void SwipesChangeVehicleOnTheLeftAndCircuitOnTheRightWrappingAtBothEnds() {
		Iniciar("menu0");
		Ejecutar("swipe 300 240 200");
		Assert.True(Hay("dodge2 64x64"));
		Ejecutar("swipe 200 240 300");
		Assert.True(Hay("CocheJugador 64x64"));
		Ejecutar("swipe 500 240 600");
		Assert.True(Hay("escena2 64x64"));
		// From escena2, two backward swipes reach escena9, so the circuit list wraps.
		Ejecutar("swipe 600 240 500", "swipe 600 240 500");
		Assert.True(Hay("escena9 64x64"));
	}

	[Fact]
	public void CircuitRecordIsReadFromItsSceneFile() {
		Iniciar("logo");
		// The record is a name, a time of 83.5 seconds, which is shown as 1:23:500, and a stored
		// 2, which the test expects as LAPS 3.
		using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(datos, "escena2.dat")))) {
			w.Write("Porsche");
			w.Write(83.5f);
			w.Write(2);
		}
		Motor.Cargar("menu0");
		Ejecutar("swipe 500 240 600");
		Assert.True(Hay("Porsche 1:23:500"));
		Pulsar("PLAY");
		Assert.True(Hay("LAPS 3"));
	}
}
