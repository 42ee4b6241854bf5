using UnityEngine;


public class ColocarObjetos : MonoBehaviour //coloca los coches o motos rivales en filas y columnas detras de este objeto
{

	public GameObject objeto = null;
	public int filas;
	public int columnas;
	public float sepV=2;
	public float sepH=2;
	private AICar_Script codigoIA;
	private AIMoto_Script codigoMoto;
	
	void Start () {
		
		// In race type 1 no rivals are spawned, so Start returns before anything is created.
		if(PlayerPrefs.GetInt("tipoCarrera")==1){//si es solo un circuito no se coloca ningun coche en la escena ni por delante ni por detrás (no hay que adelantarlo ni ser adelantado)
			return;
		}
		
		//cogemos el tipo de coche que se vaya a utilizar se dice la cadena y se coge el valor dependiendo de ella 
		int valorCoche= PlayerPrefs.GetInt(PlayerPrefs.GetString("cadCocheSeleccionado"));
		
		//comprobamos que la escena a la que nos haya llevado sea realmente la que tenemos que comprobar
		if(Application.loadedLevelName == "escena8" || Application.loadedLevelName == "escena6" || Application.loadedLevelName == "escena9" || Application.loadedLevelName == "escena7" || Application.loadedLevelName == "escena4" || Application.loadedLevelName == "escena3"){
			// In these scenes the template is swapped for a scene object found by name. If no
			// object has that name, objeto becomes null.
			if(PlayerPrefs.GetString("cadCocheSeleccionado")=="Williams") //deppendiendo del tipo de coche que se vaya a utilizar se le pasa un objeto u otro a las parejas delante y detrás que organiza el programa
				objeto= GameObject.Find("WilliamsB");//este objeto contiene todos los scripts y físicas del coche en cuestión después por si solo modifica sus físicas dependiendo de en que sitio se le coloca
			if(PlayerPrefs.GetString("cadCocheSeleccionado")=="moto")
				objeto= GameObject.Find("MotoIA");
		}
		
		//compruebo que esté activo para que no se queden objetos ocultos en la escena
		if(!objeto.active){
			objeto.active = true;
		}
		
		//el programa se vale de este modo para poder leer los bounds de cualquier objeto asi no hace falta hacer una para cada coche o moto, el actualiza sus medidas apartir de las del 
		//objeto que se le haya mandado, extrae sus bounds y los utiliza para formar su propia función para colocar la masa de objetos delante y detras de el
		//dependiendo de la fila donde se trabaje se pone el detrás o el delante
		Bounds aux;
		// Without a MeshFilter a 3x3x3 box is used, so each grid step is 3 units times the
		// separation.
		if(objeto.GetComponent<MeshFilter>()){
			Mesh mesh = objeto.GetComponent<MeshFilter>().mesh;
			aux = mesh.bounds;
		}else{
			aux = new Bounds (Vector3.forward, new Vector3(3,3,3));
		}
		
		GameObject temp; //objeto en el que guardaremos cualquier objeto que exista
	    int i;    // bucle para las filas
	    int j=0;
		//se guarda la rotacion actual de el objeto la cadena del nombre esque en el momento de importar a este actua de la misma forma tanto 
		//como en una moto como en cualquier otro coche por eso se usa una sola cadena de trabajo con dos comportamientos diferentes
		//rotacion guarda el y para poder despues girar el objeto en el sitio que le corresponde
		Vector3 rotacion = transform.eulerAngles;
		string cad = "Car";
		if(objeto.name=="MotoIA")
			cad = "Mot";
		for (i=0; i<filas; i++) {//filas de coches o motos
			j=0;
			for(;j<columnas; j++) {// columna en la que se situa
				// The grid extends toward negative x and z in world axes, e.g. size 2 and sepH 2
				// put column 1 four units away. Copies spawn unrotated and are turned later
				// through the parent.
				temp = Instantiate(objeto, new Vector3(-aux.size.x*sepH*j,0, -aux.size.z*sepV*i) + transform.position, Quaternion.identity) as GameObject; //se guarda en temp el objeto que se ha creado al foco del simulador y se le resta dependiendo de los espacios entre coches la posición a la que se le mueve
				// Names must start with Car or Mot, because BajarVelocidad picks the AI script
				// from the first three letters.
				temp.name = cad+"Comput"+(i*columnas+j);//se le pone él nombre
				temp.transform.parent=transform;//se le coloca como hijo de nuestro objeto(que no coche todo esto sucede en vacio sin visibilidad)
				if(objeto.name=="MotoIA"){//comprueja de nuevo para poner la velocidad al coche
					codigoMoto = temp.GetComponent<AIMoto_Script>();//cogo el código de esa instancia concreta de la clase
					// Integer Random.Range excludes its upper bound. With valorCoche 2 a bike
					// gains 0 to 16 torque and 0 to 40 RPM.
					codigoMoto.EngineTorque = codigoMoto.EngineTorque + ( 4 * Random.Range(0,(valorCoche+3) ));//se acceda al valor de la velocidad maxima y se coloca un valor random
					codigoMoto.MaxEngineRPM = codigoMoto.MaxEngineRPM + (  10 * Random.Range(0,(valorCoche+3)));
				}
				else{
					codigoIA = temp.GetComponent<AICar_Script>();//cada coche se colocara con la máxima velocidad diferente segun el modelo que hemos cogido
					// Cars draw 0 to valorCoche-1, e.g. valorCoche 3 adds 0 to 10 torque and 0 to
					// 20 RPM. With valorCoche 0 the bonus is always 0.
					codigoIA.EngineTorque = codigoIA.EngineTorque + ( 5 * Random.Range(0,valorCoche) );
					codigoIA.MaxEngineRPM = codigoIA.MaxEngineRPM + ( 10 * Random.Range(0,valorCoche));
				}
				
			}
		}
		// Rotating this object swings the parented rivals around it. DetachChildren then leaves
		// them where they are, as independent objects.
		transform.Rotate(0,rotacion.y,0,Space.World);//aplicamos la rotacion guardada al principlo para que sigan bien las trayectorias
		transform.DetachChildren();//separamos todos los coches de la raiz principal y lo dejamos todo quieto en su metodo carrera, que se han puesto los enemigos ya preparados para salir por la carrera
	}// llave fin start
	
	// Update is called once per frame
	void Update() {
		
	}
}
