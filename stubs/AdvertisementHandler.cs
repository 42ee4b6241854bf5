// Stand-in for the ad plug-in AdvertisementHandler (not the plug-in): it shows no ad. It keeps the
// banner's settings and whether ads are on, and logs both.
using UnityEngine;

public static class AdvertisementHandler {
	public enum AdvSize { IAB_MRECT }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { TOP, RIGHT }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	public static string banner { get; private set; }
	public static bool activos { get; private set; }

	public static void Instantiate(string id, AdvSize tamanyo, AdvOrientation orientacion, Position vertical, Position horizontal,
		bool pruebas, AnimationInType entrada, AnimationOutType salida, LevelOfDebug depuracion) {
		banner = id + " " + tamanyo + " " + orientacion + " " + vertical + " " + horizontal + " " + entrada + " " + salida;
		Debug.Log("Ad banner: " + banner);
	}

	public static void EnableAds() {
		activos = true;
		Debug.Log("Ads on");
	}

	public static void DisableAds() {
		activos = false;
		Debug.Log("Ads off");
	}
}
