/*
 * Draws the main menu with immediate-mode GUI and turns the player's choices into saved
 * preferences before loading a race scene. indMenu picks what each OnGUI call draws: 0 main, 1
 * vehicle grid, 2 circuit grid, 3 sliding help, 4 scrolling credits, 5 race type. Horizontal
 * swipes in Update also change vehicle or circuit, and LeerDatos reloads the stored record
 * whenever the circuit changes. Setting result to 1000 asks Update to quit. Any other non-negative
 * result makes the end of OnGUI save the selection and load the circuit's scene.
 */
using UnityEngine;
public class MenuCero : MonoBehaviour
{
  // The GUISkin to use (set via the Inspector)
  public GUISkin skin;

  // Private Vars
	private string nombreEscena;

	/// <summary>
	/// Fractions of the screen used by the two selector buttons at the top; the second button
	/// starts where the first ends.
	/// </summary>
	public float anchoBoton=0.5f;
	public float altoBoton=0.12f;
	public Texture  	texturaCronometro;
	public Texture  	texturaBandera;
	public GUITexture 	texturaGiro;
	public GUITexture titulo;
	public GUITexture 	texturaVelocidad;
	public   Texture  	textEstrella;
	public int 	selGridInt ;
	public int 	circuitoGridInt ;
	public Texture[] 	selTexture ;
	public Texture[] 	circuitoTexture ;
	private string 		cocheLeido ;
	private float  		tiempoLeido ;
	private int  		vueltasConseguidas ;

	private int 	indMenu=0;
	public int 	cocheSeleccionado;
	public int 	circuitoSeleccionado;
	/// <summary>
	/// Indices match the vehicle grid. The name is also the PlayerPrefs key for the car's star
	/// count, and is saved as cadCocheSeleccionado for the race scene.
	/// </summary>
	private string[] cadenaCoches ={"CocheJugador", "CochePolice" , "Williams", "Car75" , "CocheWRC", "moto", "Porsche","dodge2"};
	private Rect 	rectangulo;
	/// <summary>
	/// -1 until a choice is made; 100 starts a race and 1000 quits.
	/// </summary>
	private int 	result = -1;
	private int 	indLenguaje=1;
	private int 	npalabras;
	private int 	npalabrasAyuda;
	private Vector2 posi=new Vector2(0,0);
	private float 	tkms;

	/// <summary>
	/// Pixel offset driving both the help slide-in and the credits scroll; each screen resets it
	/// when opened.
	/// </summary>
	private float 	movimiento;
	private int 	nestrella=0;
	int contador=0;
	float xInicioToque;
	string cadCredits;
	/// <summary>
	/// -1, 0 or 1, taken from the last touch move of more than 10 pixels in one frame. It is
	/// cleared when no finger is down.
	/// </summary>
	int direc =0;
	int tipoCarrera;
/// <summary>
/// Three rows of eight, one per language. npalabras = 24/3*index, so French (2) starts at entry 16.
/// cadenaAyuda is indexed the same way with 6/3, two texts per language.
/// </summary>
string[] cadenaLenguajes = {"VEHICULOS"	,"CIRCUITOS"		,"JUGAR" 		,"AYUDA"		,"SALIR"		,"CONTRARELOJ"	 ,"CARRERA"  ,"VUELTAS"
							,"VEHICLES"	,"CIRCUITS"			,"PLAY"			,"HELP"			,"EXIT"			,"CONTRARELOJ"	 ,"RACE"  	,"LAPS"
							,"VEHICULE"	,"CIRCUIT"			,"JEU"			,"AIDE"			,"QUITTER"		,"CONTRARELOJ"	 ,"CARRERA" ,	 "TOURS"};


	string[] cadenaAyuda={"Conducir\nGirar el movil para conducir el vehiculo"	,"Acelerar\nPulsando sobre la parte derecha de la pantalla el vehiculo acelera. Sobre la izquierda frena"
						 ,"Lead:\nRotate the phone to drive the vehicle"			,"Accelerate\nClicking on the right side of the screen accelerates vehicle. On the left side, brakes.",
						  "Conduire:\nPivoter le téléphone pour conduire le véhicule.","Accélérer:\nLa pression du côté droit du véhicule accélère écran sur les freins de gauche."};



	void Start () {


		rectangulo=new Rect(0, Screen.height*.1f,Screen.width,Screen.height*.9f);

		// Any other system language keeps the default 1. The index is saved as Lenguaje for the
		// race scene's countdown text.
		if (Application.systemLanguage.ToString()=="Spanish") indLenguaje=0;
		if (Application.systemLanguage.ToString()=="English") indLenguaje=1;
		if (Application.systemLanguage.ToString()=="French") indLenguaje=2;
		PlayerPrefs.SetInt("Lenguaje",indLenguaje);
		npalabras=cadenaLenguajes.Length/3*indLenguaje;
		npalabrasAyuda=cadenaAyuda.Length/3*indLenguaje;

		cocheSeleccionado=PlayerPrefs.GetInt("cocheSeleccionado");
		circuitoSeleccionado=PlayerPrefs.GetInt("circuitoSeleccionado");

		selGridInt = cocheSeleccionado ;
		circuitoGridInt = circuitoSeleccionado ;
		// The help textures stay hidden until the help screen opens. These insets match where the
		// help slide leaves them.
		texturaVelocidad.enabled=false;
		texturaVelocidad.pixelInset= new Rect(	Screen.width*.1f,
												Screen.height*.1f,
												Screen.width*.4f,
												Screen.height*.4f);
		texturaGiro.enabled=false;
		texturaGiro.pixelInset   = new Rect(	Screen.width*.1f,
												Screen.height*.5f,
												Screen.width*.4f,
												Screen.height*.4f);
		// Half the screen width to the left, e.g. -400 on an 800-pixel screen. The help screen
		// slides from there towards 0.
		movimiento=(int)(Screen.width*-.5);
		// Divided by 1000 and shown with no decimals as kms in the credits.
		tkms=PlayerPrefs.GetFloat("totalKms")/1000f;
		titulo.pixelInset  =new Rect(				Screen.width*0f,
												Screen.height*0f,
												Screen.width*.9f,
												Screen.height*.1f);

		LeerDatos();

		nestrella=PlayerPrefs.GetInt(cadenaCoches[cocheSeleccionado]);

		cadCredits="INDIE RACING GAME \nhecho por JRP (2013) \nV:1.4  PelveRel\n"+Application.unityVersion+" "
		+Application.systemLanguage+"\n"+tkms.ToString("f0")+" kms"+"\nN:"+PlayerPrefs.GetInt("Player Score")+"\n\nCREDIToS:\ndisenyo y programacion:\nJorge RIVAS Prado\n\ngraficos INTERFACE:\nmarta ";
		cadCredits+="\n\nMUSICa:\nOZZED\n\n"+"El suenyo de la razon produce monstruos. (Paco Goya)\n\n"+"A TI";

	}// Start

	void Update() {
		if (Input.touchCount > 0 ) {
			Touch unTouch=Input.touches[0];
			if (unTouch.deltaPosition.x >10) direc=1;
			if (unTouch.deltaPosition.x <-10) direc=-1;
			// Touches in the top or bottom fifth change nothing. A touch that begins there also
			// leaves xInicioToque unchanged, since this returns before the Began check.
			if (unTouch.position.y>Screen.height*.8f) return;
			if (unTouch.position.y<Screen.height*.2f) return;
			if (unTouch.phase==TouchPhase.Ended) {
			// xInicioToque holds where the touch began: a swipe starting on the right half changes
			// the circuit, one on the left half changes the vehicle.
			if (xInicioToque>Screen.width/2) {
				circuitoSeleccionado += direc;
				// Wraps at both ends: stepping back from 0 goes to the last circuit, and stepping
				// past the last goes to 0.
				if (circuitoSeleccionado<0)				circuitoSeleccionado=circuitoTexture.Length-1;
				if (circuitoSeleccionado>circuitoTexture.Length-1)	circuitoSeleccionado=0;
				LeerDatos();
			} else{
					cocheSeleccionado+=direc;
					if(cocheSeleccionado<0)					cocheSeleccionado=cadenaCoches.Length-1;
					if(cocheSeleccionado>cadenaCoches.Length-1)	cocheSeleccionado=0;
					nestrella=PlayerPrefs.GetInt(cadenaCoches[cocheSeleccionado]);

					direc=0;
				} // END  if (xInicioToque>Screen.width/2) 
			}  

			// Checked after Ended, so a finished swipe uses the start point recorded in an earlier
			// frame.
			if (unTouch.phase==TouchPhase.Began) {
				xInicioToque=unTouch.position.x;
			}	
		} else direc=0; // END  if (Input.touchCount > 0 )
			 

	// Set by the exit buttons in OnGUI. Player Score is raised by one before quitting.
	if (result== 1000){
		int score = PlayerPrefs.GetInt("Player Score");
		score++;
		PlayerPrefs.SetInt("Player Score", score);
		Application.Quit ();
	}  // END  if (result== 1000

	if( Input.GetKeyDown(KeyCode.Escape)) {

			// Escape quits from the main menu; from any submenu it returns to the main menu and
			// hides the help textures. A held key acts once.
			if (indMenu == 0) {
				int score = PlayerPrefs.GetInt("Player Score");
				score++;
				PlayerPrefs.SetInt("Player Score", score);
				Application.Quit ();
			} else {
		            texturaGiro.enabled = false;
		  	        texturaVelocidad.enabled = false;
		  	        indMenu=0;
			}
	} // END fi SalirPulsado


	}// END UPdate

  // Main Menu GUI
  private void OnGUI()
  {
    // Use the GUISkin that was assigned
   GUI.skin=skin;
	// EL RECUADRO DE SALIR SE QUEDA ARRIBA SIEMPRE
	if(GUI.Button(new Rect(Screen.width*.9f, 0, Screen.width*.1f, Screen.height*.1f),string.Empty,skin.customStyles[4])) {

		// This button is drawn on every screen. On the main menu it asks to quit; elsewhere it
		// goes back and hides the help textures.
		if (indMenu == 0) {
			result= 1000;
		} else {
			texturaGiro.enabled = false;
			texturaVelocidad.enabled = false;
			indMenu=0;
		}
	} // END fi SalirPulsado

	// Main menu: the selectors and previews, then a bottom row with play, help, credits (?) and
	// exit.
	if(indMenu == 0) {
	    CocheCircuitoSelecc();
		if (GUI.Button(new Rect(0,Screen.height*.9f, Screen.width*.5f, Screen.height*.1f), cadenaLenguajes[npalabras+2],skin.customStyles[3])) {
			audio.Play();
			indMenu = 5;
		}
		if (GUI.Button(new Rect(Screen.width*.5f,Screen.height*.9f, Screen.width*.2f, Screen.height*.1f),cadenaLenguajes[npalabras+3],skin.customStyles[3])) {
			audio.Play();
		  	texturaGiro.enabled = true;
		  	texturaVelocidad.enabled = true;
			// Help restarts its slide from half a screen to the left each time it opens.
			movimiento=(int)(Screen.width*-.5);
			indMenu=3;
		}
		if (GUI.Button(new Rect(Screen.width*.7f,Screen.height*.9f, Screen.width*.1f, Screen.height*.1f),"?",skin.customStyles[3])) {
			audio.Play();
			// Credits start 80% of the screen height down and scroll up from there.
			movimiento=(int)(Screen.height*.8);
			indMenu=4;
		}
		if(GUI.Button(new Rect(Screen.width*.8f, Screen.height*.9f, Screen.width*.2f, Screen.height*.1f), cadenaLenguajes[npalabras+4],skin.customStyles[3])) {
			audio.Play();
			result= 1000;
		}

	} // END fi menu=0

	if(indMenu == 1) {
		int selGridInt_ant=selGridInt;
		// SelectionGrid returns the clicked cell, four per row. A change means a vehicle was
		// picked, so the grid closes.
		selGridInt = GUI.SelectionGrid(rectangulo,selGridInt,selTexture,4);
		if(selGridInt_ant!=selGridInt) {
			indMenu=0;
			cocheSeleccionado=selGridInt;
			print ("KK "+cocheSeleccionado);
			nestrella=PlayerPrefs.GetInt(cadenaCoches[cocheSeleccionado]);
			audio.Play();
		} // END fi selGridInt_ant!=selGridInt
	}  // END fi menu=1

	if(indMenu == 2) {
		int 	selGridInt_ant=circuitoGridInt;
		// Works as the vehicle grid, but also rereads the record for the new circuit.
		circuitoGridInt = GUI.SelectionGrid(rectangulo,circuitoGridInt,circuitoTexture,4);
		if(selGridInt_ant!=circuitoGridInt) {
			indMenu=0;
			circuitoSeleccionado=circuitoGridInt;
			LeerDatos();
			audio.Play();
		}  // END fi selGridInt_ant!=circuitoGridInt
	} // END fi menu=2

	   if(indMenu == 4) {
				// While movimiento is positive, each OnGUI call moves the credits up by .4 +
				// contador/10. contador/10 is integer division: 0 to 9 give .4, 10 gives 1.4, and
				// -10 gives -.6, which moves them back down.
				if (movimiento>0) movimiento-=.4f+contador/10;
				GUI.Label(new Rect(Screen.width*.1f,
									  movimiento+Screen.height*.2f,
									  Screen.width*.6f,
								      movimiento+Screen.height*.8f),cadCredits);
		
			   // These two buttons lower and raise contador, which is shown between them.
			   if(GUI.Button(new Rect(Screen.width*.7f, Screen.height*.9f, Screen.width*.1f, Screen.height*.1f),string.Empty,skin.customStyles[7])) {
				   contador--;
			   } // if(guiButt
			   if(GUI.Button(new Rect(Screen.width*.9f, Screen.height*.9f, Screen.width*.1f, Screen.height*.1f),string.Empty,skin.customStyles[6])) {
				   contador++;
				   } // if(guiButt
			  GUI.Label(new Rect(Screen.width*.8f,
			                  Screen.height*.9f,
			                  Screen.width*.1f,
			                  Screen.height*.1f),contador.ToString()) ; 
	} // END fi menu=4
    
	    if(indMenu == 5) {
			CocheCircuitoSelecc();
		    if (GUI.Button(new Rect(Screen.width*.1f,Screen.height*.85f, Screen.width*.3f, Screen.height*.1f),cadenaLenguajes[npalabras+5],
				skin.customStyles[3])) {
					// The first button saves tipoCarrera 1, which makes the race scene remove the
					// other tagged cars; the second saves 0. Both set result to 100, so the scene
					// loads at the end of this same OnGUI call.
					tipoCarrera=1;
					result= 100;
					audio.Play();
			} // if GUI
			GUI.DrawTexture(new Rect(Screen.width*.01f,Screen.height*.85f, 
			                         Screen.width*.15f, Screen.height*.15f), texturaCronometro);
			if (cocheLeido.Length>0)
			GUI.Label(new Rect(Screen.width*.15f,
			                   Screen.height*.95f,
			                   Screen.width*.8f,
			                   Screen.height*.1f),cocheLeido+" "+ToTime(tiempoLeido)) ; 
		    if (GUI.Button(new Rect(Screen.width*.5f,Screen.height*.85f, Screen.width*.3f, Screen.height*.1f),cadenaLenguajes[npalabras+6],skin.customStyles[3])) {
				tipoCarrera=0;
				result= 100;
				audio.Play();
			} 

			// Shows vueltasConseguidas plus one, so 1 when no record was read.
			GUI.Label(new Rect(Screen.width*.6f,
			                  Screen.height*.95f,
			                  Screen.width*.8f,
			                  Screen.height*.1f),cadenaLenguajes[npalabras+7]+" "+(vueltasConseguidas+1)) ; 

			GUI.DrawTexture(new Rect(Screen.width*.4f,Screen.height*.85f, 
			                         Screen.width*.15f, Screen.height*.15f), texturaBandera);

			if (GUI.Button(new Rect(Screen.width*.85f,Screen.height*.85f, Screen.width*.15f, Screen.height*.1f),
			               cadenaLenguajes[npalabras+4],skin.customStyles[3])) {
				audio.Play();
				    indMenu=0;
		            texturaGiro.enabled = false;
		            texturaVelocidad.enabled = false;
					movimiento=(int)(Screen.width*-.5);
			} // if GUI

	} // menu=5



	   if(indMenu == 3) {
		   // As movimiento climbs from -w/2 to 0, the textures move left from 0.6w to 0.1w and the
		   // texts move right from 0 to 0.5w. On 800 pixels, the textures go from 480 to 80.
		   texturaVelocidad.pixelInset= new Rect(	Screen.width*.1f-movimiento,
		                                       Screen.height*.1f,
		                                       Screen.width*.4f,
		                                       Screen.height*.4f);
		   texturaGiro.pixelInset= new Rect(	Screen.width*.1f-movimiento,
		                                       Screen.height*.5f,
		                                       Screen.width*.4f,
		                                       Screen.height*.4f);

		   GUI.Label(new Rect(movimiento+Screen.width*.5f,
			                  Screen.height*.1f,
			                  Screen.width*.4f,
			                  Screen.height*.4f),cadenaAyuda[npalabrasAyuda]) ; 
		   GUI.Label(new Rect( movimiento+Screen.width*.5f,
			                  Screen.height*.5f,
			                  Screen.width*.4f,
			                  Screen.height*.4f),cadenaAyuda[npalabrasAyuda+1]) ; 
		   
	       // Steps of 3 can overshoot: from -400 it ends at 2.
	       if (movimiento<0) movimiento+=3;

		   
		   if (GUI.Button (new Rect(0,Screen.height*.9f, Screen.width*.25f, Screen.height*.1f),"<-",skin.customStyles[3])) {
				audio.Play();
				    indMenu=0;
		            texturaGiro.enabled = false;
		            texturaVelocidad.enabled = false;
				    movimiento=(int)(Screen.width*-.5);
		   }
	} // menu=3



	  // Circuit indices 0 to 7 map to the scene names below. The vehicle, its name, the circuit
	  // and the race type are saved so the race scene can read them.
	  if (result>-1 && result!=1000) {
			if (circuitoSeleccionado ==0) nombreEscena="escena1";
			if (circuitoSeleccionado ==1) nombreEscena="escena2";
			if (circuitoSeleccionado ==2) nombreEscena="escena3";
			if (circuitoSeleccionado ==3) nombreEscena="escena4";
			if (circuitoSeleccionado ==4) nombreEscena="escena6";
			if (circuitoSeleccionado ==5) nombreEscena="escena7";
			if (circuitoSeleccionado ==6) nombreEscena="escena8";
			if (circuitoSeleccionado ==7) nombreEscena="escena9";
		    PlayerPrefs.SetString("cadCocheSeleccionado",cadenaCoches[cocheSeleccionado]);
		    PlayerPrefs.SetInt("cocheSeleccionado",cocheSeleccionado);
		    PlayerPrefs.SetInt("circuitoSeleccionado",circuitoSeleccionado);
			PlayerPrefs.SetInt("tipoCarrera",tipoCarrera);
		    Application.LoadLevel(nombreEscena);
	  }
 }// END OnGui


		/// <summary>
		/// Shared by the main and race-type screens: two selector buttons, then the vehicle preview
		/// on the left half and the circuit preview on the right, each with its stars or record
		/// below.
		/// </summary>
		void CocheCircuitoSelecc() {

		    if (GUI.Button(new Rect(0,Screen.height*.1f, 
									Screen.width*anchoBoton, 
									Screen.height*altoBoton),
									cadenaLenguajes[npalabras],skin.customStyles[3])) {
				audio.Play();
				    indMenu=1;
			} // if guiButt

		    if (GUI.Button(new  Rect(Screen.width*anchoBoton,Screen.height*.1f, 
									Screen.width*anchoBoton, 
									Screen.height*altoBoton),
									cadenaLenguajes[npalabras+1],skin.customStyles[3])) {
				audio.Play();
				    indMenu=2;
			} // if guiButt
			
			int i;
			float miAlto=Screen.height*.65f;
			float miAncho=Screen.width/2;
		// Each preview is a square of side min(0.65h, w/2), centred in its half. On 800x480 the
		// side is 312, with mix 44 and miy 0.
		float menor=miAlto;
		if (miAncho<menor) menor=miAncho;
		float 	miy = (miAlto -menor)/2;
		float 	mix = (miAncho -menor)/2;

		GUI.DrawTexture              (new Rect(mix,miy+Screen.height*.2f,menor,menor),selTexture[cocheSeleccionado]);
		// One star box per star, each shifted .01w, then the count as a label at the left edge.
		if (nestrella>0) {
			for(i=0;i<nestrella;i++)
				GUI.Box (new Rect(Screen.width*.01f*i,
			                  Screen.height*.7f,
			                  Screen.width*.1f,
			                  Screen.height*.15f), textEstrella);
			GUI.Label(new Rect(Screen.width*0*i,
			                  Screen.height*.7f,
			                  Screen.width*.1f,
			                  Screen.height*.15f),nestrella.ToString()) ; 
		} // if nestrella
			             
		GUI.DrawTexture              (new Rect(mix+Screen.width/2f,miy+Screen.height*.2f,menor,menor),circuitoTexture[circuitoSeleccionado]);
		// Only a circuit with a stored time shows a flag per lap and the car and time.
		if (tiempoLeido>0) {
			for(i=0;i<vueltasConseguidas;i++)
				GUI.Box (new Rect(Screen.width/2f+Screen.width*.03f*i,
			                  Screen.height*.7f,
			                  Screen.width*.1f,
			                  Screen.height*.15f), texturaBandera);
			GUI.Label (new Rect(Screen.width/2f+Screen.width*0*i,
			                  Screen.height*.25f,
			                  Screen.width*.5f,
			                  Screen.height*.15f),cocheLeido+" "+ToTime(tiempoLeido));   
		} // if tiempoLeido
	  } // END CecheCircuitoSelecc()


		/// <summary>
		/// Clears the record fields, then, if persistentDataPath holds the selected circuit's scene
		/// name plus .dat, reads a car name, a time and a lap count in that order with
		/// BinaryReader.
		/// </summary>
		void LeerDatos () {
		if (circuitoSeleccionado ==0) nombreEscena="escena1";
		if (circuitoSeleccionado ==1) nombreEscena="escena2";
		if (circuitoSeleccionado ==2) nombreEscena="escena3";
		if (circuitoSeleccionado ==3) nombreEscena="escena4";
		if (circuitoSeleccionado ==4) nombreEscena="escena6";
		if (circuitoSeleccionado ==5) nombreEscena="escena7";
		if (circuitoSeleccionado ==6) nombreEscena="escena8";
		if (circuitoSeleccionado ==7) nombreEscena="escena9";
		string carpeta=Application.persistentDataPath+"/"+nombreEscena+".dat";
		System.IO.FileInfo f=new System.IO.FileInfo (carpeta);
			print (carpeta);
		cocheLeido=string.Empty;
		 tiempoLeido=0;
		 vueltasConseguidas=0;
		 if( f.Exists)
		{
				// The file was checked to exist, so OpenOrCreate only opens it. A truncated or
				// corrupt file reads as no record, and the file is still closed.
				System.IO.FileStream   file = new System.IO.FileStream (carpeta,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.ReadWrite);
			 	print ("000000000000"+carpeta);
				System.IO.BinaryReader reader = new System.IO.BinaryReader (file); 
				print ("11111111"+carpeta);
				try {
				 cocheLeido=reader.ReadString();
				 tiempoLeido=reader.ReadSingle() ;
				 vueltasConseguidas=reader.ReadInt32() ;
				} catch (System.Exception) {
				 cocheLeido=string.Empty;
				 tiempoLeido=0;
				 vueltasConseguidas=0;
				}
					print("OOOOOOOO       "+cocheLeido+" :.:.::.:: "+tiempoLeido.ToString());
				reader.Close ();
				file.Close ();
			}

		}

			/// <summary>
			/// Values above 999999999 return a blank. For example 83.5 seconds gives "1:23:500",
			/// with the milliseconds printed in full.
			/// </summary>
			string ToTime( double segundos) {
				if (segundos>9.99999999E8) return " " ;
  // create a 'TimeSpan' from the 'segundos'
  var span = System.TimeSpan.FromSeconds(segundos);
  // Minutes come from TotalMinutes, so hours fold into them: 3725 seconds gives 62:05:000.
  return string.Format("{0}:{1:00}:{2:000}",(int)span.TotalMinutes,span.Seconds,span.Milliseconds);
}

} // END CLASS
