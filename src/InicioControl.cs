/*
 * Runs the countdown before a race while a demo AI car drives under the main camera. Start finds
 * the vehicle named by the saved selection, keeps it in reservaAseguir and points the camera at
 * CarComputer3. Selected is reached by a touch, a click or a two-second timer in Update, and steps
 * ind through the three countdown words. At step 1 the camera moves to the player and the demo
 * objects are destroyed. The call after step 3 enables the tagged rivals' AI, the player's
 * controls and the timer, then destroys this object.
 */
using UnityEngine;

public class InicioControl : MonoBehaviour {

	/// <summary>
	/// Countdown step: 0 shows the prompt and 1 to 3 the countdown words. Selected starts the race
	/// once it is 3.
	/// </summary>
	public int ind;
	public GUISkin skin;
	public float  tiempoInicio;
	SmoothFollow codigoCamara;
	Transform reservaAseguir;
	AICar_Script 	codigoIA;
	AIMoto_Script codigoMotoIA;
	MotoScriptJ codigoMoto;
	PlayerCar_Script codigoPlayer;
	Cronometro codigoCronometro;
	MenuPantalla codigoMenu;
	CamaraCenital codigoZenital;
	int npalabras;
	Transform tr;
	int tipoCarrera;
	private int indLenguaje=1;
	private GameObject adestruir; 
	/// <summary>
	/// Three rows of four, one per language index saved as Lenguaje: a prompt, then three countdown
	/// words. npalabras = 12/3*index, so index 1 starts at entry 4.
	/// </summary>
	string[] cadenaLenguajes = {"press start" 	       ,"PREPARADO"		,"LISTO"		,"YA", 
							       "press to start"		,"ON YOUR MARK"		,"SET"			,"GO", 
							       "TOUCH"				,"A VOS MARQUES"	,"PRETS"		,"FEU"};

	string cocheElegido="CocheWRC";
	Vector3 	posOrig =new Vector3(0,0,0);
	Quaternion 	rotOrig=new Quaternion(0,0,0,0);

	void Start () {
		indLenguaje			=PlayerPrefs.GetInt("Lenguaje");
		npalabras=cadenaLenguajes.Length/3*indLenguaje;
		this.transform.guiText.text=cadenaLenguajes[npalabras];
		cocheElegido		=PlayerPrefs.GetString("cadCocheSeleccionado");
		codigoCamara	=Camera.mainCamera.transform.GetComponent<SmoothFollow>();	
		codigoMenu=GameObject.Find("Menu").GetComponent<MenuPantalla>();	
		codigoZenital=GameObject.Find("/CameraArriba").GetComponent<CamaraCenital>();	
		tipoCarrera=PlayerPrefs.GetInt("tipoCarrera");
		int LaVeo=-1;
		// If several vehicles share the chosen name, the last one wins. With no match, the first
		// vehicle is used.
		for(int i=0;i<codigoMenu.vehiculos.Length;i++)
		{ 
			if(codigoMenu.vehiculos[i].name == cocheElegido) {
					codigoMenu.ind        =i;
					LaVeo=i;
			}
		}
		if (LaVeo==-1) {
			codigoCamara.target		=codigoMenu.vehiculos[0].transform;
			if(codigoZenital)
				codigoZenital.target=codigoMenu.vehiculos[0].transform;
		} else {
			codigoCamara.target		=codigoMenu.vehiculos[LaVeo].transform;	
			if(codigoZenital) 
				codigoZenital.target=codigoMenu.vehiculos[LaVeo].transform;	
		}
		reservaAseguir=codigoCamara.target;
		codigoCamara.target		=GameObject.Find("CarComputer3").transform;
		codigoIA					=GameObject.Find("CarComputer3").GetComponent<AICar_Script>();
		posOrig					=GameObject.Find("CarComputer3").transform.position;
		rotOrig					=GameObject.Find("CarComputer3").transform.rotation;
		codigoIA.enabled 		=true;
	}

	/// <summary>
	/// Awake runs before Start, so npalabras is still 0 here and this first text comes from the
	/// first language row until Start puts the chosen language's.
	/// </summary>
	void Awake () {
		this.transform.guiText.text=cadenaLenguajes[npalabras];
	}


	void Update() {
		foreach (Touch touch in Input.touches) {
			   if(touch.phase == TouchPhase.Began){

					   Ray ray = Camera.main.ScreenPointToRay(touch.position);
					   RaycastHit hit;
					
					   // Any collider under the touch counts, not only this object's.
					   if (Physics.Raycast(ray, out hit))
					   {
						   Selected();
					   }
			   }
		}

		// Once the countdown has begun, it advances every two seconds without input.
		if(ind>0 && Time.time-tiempoInicio>2)
			Selected();

		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("menu0");
		}
	}


	public void Selected(){
		tiempoInicio=Time.time;
		if(ind>=3){

			GameObject[] rivales= GameObject.FindGameObjectsWithTag("CarComputer");
		
			foreach (GameObject rival in rivales)
			{
				// Names starting with Mot get the motorbike AI and the rest get the car AI. In
				// tipoCarrera 1, rivals not named as the chosen vehicle are destroyed.
				if (rival.name.Substring(0,3)=="Mot") {
					codigoMotoIA			=rival.GetComponent<AIMoto_Script>();
					if(codigoMotoIA)
						codigoMotoIA.enabled 		=true;
				} else {
					codigoIA						=rival.GetComponent<AICar_Script>();
					if(codigoIA)
						codigoIA.enabled 			=true;
				}

				if (tipoCarrera==1 && cocheElegido!=rival.name)
					Destroy(rival);
			}
		

			if(reservaAseguir.name!="moto") {
				codigoPlayer				=reservaAseguir.GetComponent<PlayerCar_Script>();
				if(codigoPlayer)
					codigoPlayer.enabled 		=true;  
			} else {
				codigoMoto					=reservaAseguir.GetComponent<MotoScriptJ>();
				if(codigoMoto)
					codigoMoto.enabled 			=true;  
			}
			codigoCronometro =GameObject.Find("MetaBloque").GetComponent<Cronometro>();
			if(codigoCronometro) {
				codigoCronometro.enabled =true; 
				codigoCronometro.trat();
			}
			Destroy (this.gameObject);

		}else {

			// With index 1, ind 1, 2 and 3 show entries 5, 6 and 7 of the same row.
			ind++;
			this.transform.guiText.text =cadenaLenguajes[npalabras+ind];
		}

		// First press only: the camera follows the player, and the demo car's AI is switched off
		// and its saved pose restored before it and the other demo objects are destroyed.
		if(ind==1) {
			codigoCamara.target =reservaAseguir;
			reservaAseguir.gameObject.SetActiveRecursively(true);
			codigoIA		  =GameObject.Find("CarComputer3").GetComponent<AICar_Script>();
			if(codigoIA)
				codigoIA.enabled =false;  
			GameObject.Find("CarComputer3").transform.position 	=posOrig;
			GameObject.Find("CarComputer3").transform.rotation 	=rotOrig;
			GameObject.Find("CarComputer3").rigidbody.Sleep();
			adestruir=GameObject.Find("CarComputer3");
			if(adestruir)
				Destroy(adestruir);
			adestruir=GameObject.Find("WilliamsB");
			if(adestruir)
				Destroy(adestruir);
			adestruir=GameObject.Find("MotoIA");
			if(adestruir)
				Destroy(adestruir);

			if (tipoCarrera==1) {
				GameObject[] rivales= GameObject.FindGameObjectsWithTag("CarComputer");
		
				foreach (GameObject rival in rivales)
				{
					if (cocheElegido!=rival.name)
						Destroy(rival);
				}
			
			}

		}

	}


	/// <summary>
	/// Only a left button press in this frame advances the countdown.
	/// </summary>
	public void  OnMouseDown() {
		if (Input.GetMouseButtonDown(0)) 
           Selected();
	}










}
