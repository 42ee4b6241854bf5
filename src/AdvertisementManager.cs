/*
 * Shows ads while this object exists. Start configures AdvertisementHandler and then turns ads on,
 * and OnDestroy turns them off.
 */
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Debug.Log("Anuncios en Unity llamados correctamente");
		AdvertisementHandler.Instantiate("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", AdvertisementHandler.AdvSize.IAB_MRECT, AdvertisementHandler.AdvOrientation.HORIZONTAL, 	AdvertisementHandler.Position.TOP, AdvertisementHandler.Position.RIGHT, false, AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT, AdvertisementHandler.AnimationOutType.FADE_OUT,	 	AdvertisementHandler.LevelOfDebug.LOW);
		
		// Ads are enabled only after Instantiate has configured them.
		AdvertisementHandler.EnableAds();
	}
	
	void OnDestroy()
	{
		AdvertisementHandler.DisableAds();
	}
}
