using UnityEngine;

/// <summary>
/// In-race pause menu: a top-left button freezes time and opens a window to change sensitivity and
/// music volume, toggle sound, reset saved progress, restart or leave.
/// </summary>
public class MenuPantalla : MonoBehaviour {
	public GameObject[] vehiculos;
	public int ind;
	public GameObject camara;
	public bool soloSalir;
	PlayerCar_Script codigoPlayer;
	MotoScriptJ codigoMoto;
	Cronometro codigoCronometro;
	public GUISkin skin;
	int indLenguaje=1;
	float rTiempoScale;
	Rect rectangulo;	//rectangulo de la ventana GUI
	float sensValue,musicaValue;
	bool salirOk;
	float rVolume;
	bool doWindow0;
	//cadenaLenguajes, npalabras para lenguajes
	string[] cadenaLenguajes = new string[21]{"CONTINUAR","ABANDONAR","REINICIAR","Sensibilidad:","Musica:","Sonido ON/OFF","Reset Files",
		"CONTINUE","LEAVE","RESTART","Sensitivity:","Music:","Sound ON/OFF","Reset Files",
		"CONTINUE","ABONDONNER","RECOMMENCER","Sensibilité:","Musique:","Sonner ON/OFF","Reset Files"};
	int npalabras;

	void Start () {
		indLenguaje = PlayerPrefs.GetInt("Lenguaje");
		// Labels are stored seven per language, so the offset is 7 times the language index: 0, 7
		// or 14. The index must be 0 to 2.
		npalabras = (cadenaLenguajes.Length/3)*indLenguaje;
		// Resume, restart and leave put this back, because Time.timeScale is global and would stay
		// at 0 after a level load.
		rTiempoScale = Time.timeScale;
		rVolume = AudioListener.volume;
	}
	
	void DoWindowPause(int windowID) {
		//ventana de PAUSE para controlar limpieza, tipo de manejo, volumen musica

		GUI.skin = skin;
		
		if (GUI.Button(new Rect(rectangulo.width*0.1f,rectangulo.height*0.1f,rectangulo.width*0.8f,rectangulo.height*0.15f),cadenaLenguajes[0+npalabras],skin.customStyles[3])){
			//salir de menu PAUSE
			Time.timeScale = rTiempoScale;	//recupera escala de tiempo normal
			//se acepta cambio de sensibilidad y sonido de fondo
			if (vehiculos[ind].name!="moto"){
				// Only a vehicle named exactly "moto" uses MotoScriptJ; every other one is treated
				// as a car.
				codigoPlayer = vehiculos[ind].transform .GetComponent<PlayerCar_Script>();
				if (codigoPlayer){
					codigoPlayer.sensH = sensValue;
					codigoPlayer.sensV = sensValue;
					audio.volume=musicaValue;	//volumen fondo es ajustable
				}
			}else{
				codigoMoto = vehiculos[ind].transform .GetComponent<MotoScriptJ>();
				if (codigoMoto){
					codigoMoto.sensH = sensValue;
					codigoMoto.sensV = sensValue;
					audio.volume=musicaValue;	//volumen fondo es ajustable
				}

			}
			doWindow0 = false;	//cierra ventana PAUSE
		}
		if (GUI.Button(new Rect(rectangulo.width*0.1f,rectangulo.height*0.3f,rectangulo.width*0.8f,rectangulo.height*0.15f),cadenaLenguajes[1+npalabras],skin.customStyles[3])){
			//salir de Pantalla nivel
			Time.timeScale = rTiempoScale;	//recupera escala de tiempo normal
			Application.LoadLevel("menu0");	//vuelve al menu principal
		}

		if (GUI.Button(new Rect(rectangulo.width*0.1f,rectangulo.height*0.5f,rectangulo.width*0.8f,rectangulo.height*0.15f),cadenaLenguajes[2+npalabras],skin.customStyles[3])){
			//salir de Pantalla nivel
			Time.timeScale = rTiempoScale;	//recupera escala de tiempo normal
			Application.LoadLevel(Application.loadedLevelName);	//reinicia el nivel/carrera
		}

		GUI.Label(new Rect(rectangulo.width*0.1f,rectangulo.height*0.7f,rectangulo.width*0.4f,rectangulo.height*0.1f),cadenaLenguajes[3+npalabras]+sensValue.ToString("f0"));
		sensValue = GUI.HorizontalSlider(new Rect(rectangulo.width*0.45f,rectangulo.height*0.7f,rectangulo.width*0.45f,rectangulo.height*0.1f),sensValue,1.0f,10.0f);

		// Volume runs from 0 to 1 but is shown from 0 to 10, so 0.3 reads "3".
		GUI.Label(new Rect(rectangulo.width*0.1f,rectangulo.height*0.8f,rectangulo.width*0.4f,rectangulo.height*0.1f),cadenaLenguajes[4+npalabras]+(musicaValue*10).ToString("f0"));
		musicaValue = GUI.HorizontalSlider(new Rect(rectangulo.width*0.45f,rectangulo.height*0.8f,rectangulo.width*0.45f,rectangulo.height*0.1f),musicaValue,0.0f,1.0f);
		
		if (GUI.Button(new Rect(rectangulo.width*0.1f,rectangulo.height*0.9f,rectangulo.width*0.3f,rectangulo.height*0.075f),cadenaLenguajes[5+npalabras],skin.customStyles[3])){
			//activa o desactiva el sonido
			SonidoOnOff ();
		}
		if (GUI.Button(new Rect(rectangulo.width*0.6f,rectangulo.height*0.9f,rectangulo.width*0.3f,rectangulo.height*0.075f),cadenaLenguajes[6+npalabras],skin.customStyles[3])){
			//borra los datos guardados
			BorrarFicheros();
			// Needs an object named MetaBloque in the scene.
			codigoCronometro = GameObject.Find("MetaBloque").GetComponent<Cronometro>();
			if (codigoCronometro){
				codigoCronometro.resetDatosFiles();
			}
		}
	}
	
	void OnGUI () {                               // para mostrar botones
		if (soloSalir){return;}
		if (GUI.Button(new Rect(Screen.width*0.1f*0,0,Screen.width*0.1f,Screen.height*0.1f ),string.Empty,skin.customStyles[9])){//boton pause
			// A time scale of exactly 0 is what marks the game as paused.
			if (Time.timeScale==0){
				Time.timeScale = rTiempoScale;
				doWindow0 = false;

			}else{
				Time.timeScale = 0;
				// Sliders start from the current values so Continue does not apply stale ones.
				musicaValue=audio.volume;	//inicializa valor par ajustar volumen fondo
				if (vehiculos[ind].name!="moto"){
					codigoPlayer = vehiculos[ind].transform .GetComponent<PlayerCar_Script>();
					if (codigoPlayer){
						sensValue = codigoPlayer.sensV;
					}
				}else{
					codigoMoto = vehiculos[ind].transform .GetComponent<MotoScriptJ>();
					if (codigoMoto){
						sensValue = codigoMoto.sensV;
					}
				}
				doWindow0 = true;
			}
			
		}

		if (doWindow0==true) {
			GUI.skin=skin;			//para poner el tipo de letra (transparente)
			rectangulo = GUI.Window(0, new Rect(Screen.width*0.2f, Screen.height*0.2f,Screen.width*0.6f, Screen.height*0.6f), DoWindowPause, "PAUSE");		//ventana PAUSE
		}
	}
	
	void Update () {
		// salirOk is never cleared, so once Escape is seen menu0 loads.
		if (Input.GetKey(KeyCode.Escape)){salirOk=true;}
		if (salirOk){
			Time.timeScale = rTiempoScale;	//recupera escala de tiempo normal
			Application.LoadLevel("menu0");
		}
	}

	/// <summary>
	/// Marks every vehicle as not yet mastered and deletes escena1.dat to escena9.dat. Missing
	/// files are skipped.
	/// </summary>
	void BorrarFicheros(){
		string ruta=string.Empty;
		string file="escena";
		for (int cont=0;cont<vehiculos.Length;cont++){
			PlayerPrefs.SetInt(vehiculos[cont].name,0);	//marca modelo con marca 0 -->aun no en pleno dominio de las reglas para conducir

		}
		for(int i=1;i<=9;i++){			//para borrar los datos de las carreras  escenaX.dat
			ruta=Application.persistentDataPath+"/"+file+i.ToString()+".dat";			
			if (System.IO.File.Exists(@ruta)){System.IO.File.Delete(@ruta);}
		}
	}

	void SonidoOnOff(){
		//para hacer funcionar el boton,el sonido hay que desconectarlo...si no lo encuentra
		AudioListener audioListener = camara.GetComponent<AudioListener>();
		// The test reads the listener before the toggle below, so an enabled listener means it is
		// being switched off and volume goes to 0.
		if (Application.platform == RuntimePlatform.Android) {
			if (audioListener.enabled){
				AudioListener.volume=0;
			}else{
				AudioListener.volume=rVolume;
			}
		}

		audioListener.enabled = !audioListener.enabled;
	}
}
