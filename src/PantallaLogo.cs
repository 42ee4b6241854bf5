using UnityEngine;

public class PantallaLogo : MonoBehaviour {
	public GUITexture texturaGiro;
	float ahora;
	// Use this for initializaqtion
	void Start () {
		// Full-width band starting at 35% of screen height and 25% tall.
		texturaGiro.pixelInset = new Rect(0,Screen.height*0.35f,Screen.width,Screen.height*0.25f);
		ahora=Time.time;

	}
	
	// Update is called once per frame
	void Update () {
		// A touch, any key, or 3 seconds after Start each go to menu0.
		if (Input.touchCount>0) {
			Application.LoadLevel("menu0");
		}
		if (Input.anyKey){
			Application.LoadLevel("menu0");
		}
		if (Time.time>=ahora+3){
			Application.LoadLevel("menu0");
		}
	}

	void OnGUI(){

	}

}
