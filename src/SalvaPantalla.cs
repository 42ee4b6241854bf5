using UnityEngine;
using System.IO;
using System;

public class SalvaPantalla : MonoBehaviour {
	/// <summary>
	/// Static, so numbering carries on across scenes within one session.
	/// </summary>
	public static int num;
	bool disparando;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.K)){
			HacerFoto();
		}
	}

	 void OnGUI () {                               // para mostrar botones
		if (disparando){return;}
		if (GUI.Button(new Rect(Screen.width*0.1f*0,Screen.height*0.9f,Screen.width*0.05f,Screen.height*0.05f ),"F")){//boton foto
			HacerFoto();
		}
	 }
	
	void HacerFoto(){
		disparando=true;
		string nombre = Convert.ToString(num);
		string ruta = Application.persistentDataPath+"/";
		FileInfo fichero = new FileInfo(ruta+"Screen"+nombre+".png");
		Screen.showCursor=false;

		// Steps num until a free name is found. It ends one past the chosen number.
		while(fichero.Exists){//bucle para buscar nombre disponible
			nombre = Convert.ToString(num);
			fichero = new FileInfo(ruta+"Screen"+nombre+".png");
			num++;
		}
		
		Screen.showCursor=false;
		// A phone saves a bare filename in persistentDataPath, where the check above looks; other
		// platforms need the whole path.
		if (Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer) ruta="";
		Application.CaptureScreenshot(ruta+"Screen"+nombre+".png");

		Screen.showCursor=true;
		disparando=false;
	}
}
