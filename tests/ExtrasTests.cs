using System.IO;
using System.Linq;
using BigGustave;
using UnityEngine;
using Xunit;
using static Ayuda;

public class ExtrasTests {
	[Fact]
	public void KeyKAndTheFButtonWriteScreenshotsAtTheNextFreeNumber() {
		Carrera("escena1", "CocheWRC", 0);
		// The counter is static, so it is reset here or earlier tests would move the first shot
		// past Screen0.
		SalvaPantalla.num = 0;
		Ejecutar("key K", "key K");
		Pulsar("F");
		// Screenshots have the 800x480 screen size that the other tests also assume.
		Png png = Png.Open(File.ReadAllBytes(Path.Combine(datos, "Screen0.png")));
		Assert.Equal((800, 480), (png.Width, png.Height));
		Assert.True(File.Exists(Path.Combine(datos, "Screen1.png")));
		Assert.True(File.Exists(Path.Combine(datos, "Screen2.png")));
	}

	/// <summary>
	/// Each gallery slot is a DrawTexture whose text is the shown image's width x height.
	/// </summary>
	static string[] Ranuras() { return GUI.elementos.Where(e => e.tipo == "DrawTexture").Select(e => e.texto).ToArray(); }

	[Fact]
	public void GalleryShowsFourScreenshotsAndItsArrowsPageByFourInOrder() {
		Iniciar("logo");
		// Widths 10 to 20 in steps of 2 tell the six files apart by their slot text. Six files
		// give a full page of four and a second page of two.
		for (int i = 0; i < 6; i++) File.WriteAllBytes(Path.Combine(datos, "Screen" + i + ".png"), PngBuilder.Create(10 + 2 * i, 20, false).Save());
		Motor.Cargar("galeria");
		Ejecutar("wait 0.02");
		Assert.Equal(new[] { "10x20", "12x20", "14x20", "16x20" }, Ranuras());
		Pulsar("->");
		Assert.Equal(new[] { "18x20", "20x20" }, Ranuras());
		Pulsar("<-");
		Assert.Equal(new[] { "10x20", "12x20", "14x20", "16x20" }, Ranuras());
		Pulsar("Salir");
		Assert.Equal("menu0", Application.loadedLevelName);
		Motor.Cargar("galeria");
		Ejecutar("key Escape");
		Assert.Equal("menu0", Application.loadedLevelName);
	}

	[Fact]
	public void ViewerArrowsCycleTheModelsAndATiltTurnsTheShownOne() {
		Iniciar("vehiculos");
		Assert.Contains(GUI.elementos, e => e.texto.StartsWith("CocheJugador ( 16 vertices)\n ( 3 piezas)"));
		Pulsar("<-");
		Assert.Contains(GUI.elementos, e => e.texto.StartsWith("CochePolice ( 20 vertices)"));
		Pulsar("->");
		Pulsar("->");
		Assert.Contains(GUI.elementos, e => e.texto.StartsWith("dodge2 ( 44 vertices)"));
		Ejecutar("tilt 0.5 0 0", "wait 1");
		Assert.NotEqual(0, GameObject.Find("dodge2").transform.eulerAngles.x);
		Assert.True(Hay("Aceleracion: (0.5, 0.0, 0.0)"));
	}

	class Receptor : MonoBehaviour {
		public int veces;
		void OnMouseDown() { veces++; }
	}

	[Fact]
	public void SmallEffectsEachDoTheirPartInTheirScenes() {
		Iniciar("menu0");
		// Ads are on in menu0 and switched off once the logo scene loads.
		Assert.True(AdvertisementHandler.activos);
		Motor.Cargar("logo");
		Assert.False(AdvertisementHandler.activos);

		Carrera("escena1", "CocheWRC", 0);
		Assert.InRange(De<MideBezier>("Curva").dist, 313, 314.2f);
		Color[] colores = { Color.red, Color.white, Color.yellow, Color.green, Color.magenta, Color.cyan };
		GameObject[] ia = GameObject.FindGameObjectsWithTag("CarComputer");
		Assert.Equal(10, ia.Length);
		foreach (GameObject g in ia) {
			Assert.Contains(g.renderer.material.color, colores);
			Assert.Equal(g.renderer.material.color, g.transform.Find("Sphere").renderer.material.color);
		}
		// Ten alike at random is about one run in ten million.
		Assert.True(ia.Select(g => g.renderer.material.color).Distinct().Count() > 1);
		// Receptor counts OnMouseDown, so the touch at the screen centre must reach Inicio exactly
		// once.
		Receptor receptor = GameObject.Find("Main Camera/Inicio").AddComponent<Receptor>();
		Ejecutar("touch 400 240", "wait 2.9");
		Assert.Equal(1, receptor.veces);
		Assert.Equal("50", De<GUIText>("Fps").text);
		// About 3 s into the 10 s fade: neither its start, 0, nor a GUITexture's default, 0.5.
		Assert.InRange(De<GUITexture>("Luces").color.a, 0.25f, 0.35f);
		// The offset is set a frame before Time.time moves on: 0.006 behind.
		Assert.Equal(Time.time * 0.3f, De<Renderer>("Cartel").material.mainTextureOffset.y, 0.007f);
	}

	[Fact]
	public void ScaledRectTurnsPercentIntoPixels() {
		Rect pantalla = new ScaledRect(10, 20, 50, 25);
		// Worked example: 10% of 800 is 80, 20% of 480 is 96, 50% of 800 is 400 and 25% of 480 is
		// 120.
		Assert.Equal(new Rect(80, 96, 400, 120), pantalla);
		// Relative to the given rect: 100 + 10% of 200 is 120, and 50 + 20% of 100 is 70.
		Assert.Equal(new Rect(120, 70, 100, 25), new ScaledRect(10, 20, 50, 25).RelativeRect(new Rect(100, 50, 200, 100)));
	}
}
