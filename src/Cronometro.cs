/*
 * Times a lap race from trigger passes through the finish line: OnTriggerEnter registers each
 * vehicle, then counts its laps, lap times, records, stars and finishing order. OnGUI draws the
 * running lap, position and record labels from those fields, and once the player's car finishes it
 * opens an end-of-race window drawn by DoMyWindow. Awake reads the selected car, race type and the
 * stored circuit record (LeerDatos) before adding earned extra laps to vueltasTope, and OnDestroy
 * writes record, stars, distance and view back (GrabarDatos). tratamientoVista steps the camera
 * through a cycle of views that trat replays from the saved view count.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Cronometro : MonoBehaviour {
    /// <summary>
    /// Per vehicle root name, the time of its latest pass through the line; the difference to
    /// Time.time is the lap time.
    /// </summary>
    Dictionary<string, float> tiempos = new Dictionary<string, float>();
    /// <summary>
    /// Per vehicle root name, the number of laps completed so far, starting at 0 on the first pass.
    /// </summary>
    Dictionary<string, int> nv = new Dictionary<string, int>();
    /// <summary>
    /// Lap times of the player's car only, in the order they were run.
    /// </summary>
    List<float> listaTiempos = new List<float>();
    /// <summary>
    /// Vehicles in the order they reached vueltasTope laps; the first entry is the winner.
    /// </summary>
    List<string> listaPosiciones = new List<string>();
    private float tiempo;
    private float rtiempo;
    public int vueltasTope = 2;
    public GameObject bandera;
    public GUISkin skin;
    private int nvueltas;
    public Transform curvaBezier;
    /// <summary>
    /// 1e12 means no record yet: ToTime shows it as a blank, and any real lap time beats it.
    /// </summary>
    private float mejortiempo = 1e12f;
    private float tuMejortiempo = 1e12f;
    private string mejorcoche = string.Empty;
    public Transform control;
    public Transform semaforo;
    public GameObject camara;
    public Transform menu;
    public int vueltasConseguidas;
    public Texture textEstrella;
    public Texture textBandera;
    public GUIText textoTiempo;

    private string cad, cad2;
    private bool ver;
    private string cadMejorTiempo, cadTuMejorTiempo;
    bool finPartida;
    Rect windowRect;
    string cocheGanador;
    int tuPosicion;
    int vuelta;
    float kms;
    MenuPantalla codigoMenu;
    CronoControl codigoControl;
    SmoothFollow codigoCamara;
    SemaforCambiarC codigoSemaforo;
    private float inicioTiempo, finTiempo;
    string cocheSeleccionado = string.Empty;
    public int indVista;
    float reservaHeight, reservaDistance;
    string infoMeta;
    int nestrella;
    int npalabras = 0;
    private int tipoCarrera;
    /// <summary>
    /// Three groups of seven labels; a group starts at npalabras and holds the window title, then
    /// the winner, position and best-lap prefixes, then three distance labels.
    /// </summary>
    private string[] cadenaLenguajes = new string[] { 
        "  Final de carrera",
        "Ganador:", 
        "Tu posicion: ", 
        "tu mejor tiempo ",
        "CIRCUIT LENGTH:", 
        "RACE DISTANCE", 
        "LAP RECORD",
        "  END OF RACE", "winner:", "your position", "your best time ", 
        "CIRCUIT LENGTH:", "RACE DISTANCE", "LAP RECORD",
        "  END OF RACE", "gagnant:","position", "ton meilleur tour", 
        "CIRCUIT LENGTH:", "RACE DISTANCE", "LAP RECORD" };
    int indLenguaje = 1;
    
    // use this for initialization
    void Start() {
        if (control)
            codigoControl = control.GetComponent<CronoControl>();

        if (semaforo)
            codigoSemaforo = semaforo.GetComponent<SemaforCambiarC>();

        indLenguaje = PlayerPrefs.GetInt("Lenguaje");
        
        // Start of the chosen group: 21 / 3 = 7 per group, so a stored language of 1 gives index 7
        // and a title of "  END OF RACE".
        npalabras = cadenaLenguajes.Length / 3 * indLenguaje;
    }

    // Inicializa valores
    private void OnEnable() {
        inicioTiempo = Time.time;
        listaTiempos.Clear();
        listaPosiciones.Clear();
        tiempos.Clear();
        nv.Clear();
    }

    // Trata a la camara con los cambios de vista
    public void trat() {
        // The stored count is the indVista that GrabarDatos saved, so the view cycle is stepped
        // forward that many times.
        int vista = PlayerPrefs.GetInt("vista");

        for (int f = 0; f < vista; f++) {
            tratamientoVista();
        }
    }

    private void Awake() {
        inicioTiempo = Time.time;

        if (menu)
            codigoMenu = menu.GetComponent<MenuPantalla>();

        // The selected car has to be known before LeerDatos, which reads the star count stored
        // under this name.
        cocheSeleccionado = PlayerPrefs.GetString("cadCocheSeleccionado");
        tipoCarrera = PlayerPrefs.GetInt("tipoCarrera");
        LeerDatos();
        // Extra laps read from the circuit file by LeerDatos are added to the base lap count, e.g.
        // 2 + 1 earned gives a 3-lap race.
        vueltasTope += vueltasConseguidas;

        if (camara) {
            codigoCamara = camara.GetComponent<SmoothFollow>();
            // Reference height and distance are kept only while the follow script is enabled; the
            // scaled views multiply them.
            if (!codigoCamara.enabled)
                return;
            reservaHeight = codigoCamara.height;
            reservaDistance = codigoCamara.distance;
        }
    }

    private void OnDestroy() {
        GrabarDatos();
    }

    private void Update() {
    }

    // Gui
    private void OnGUI() {
        int ancho, alto;
        int f = 0;
        GUI.skin = skin;

        ancho = Screen.width;
        alto = Screen.height;
        
        // tuPosicion becomes non-zero once the player's car has been registered, so before that no
        // lookup in tiempos is made.
        if (tuPosicion > 0)
            textoTiempo.text = ToTimeCorto(Time.time - tiempos[cocheSeleccionado]);

        GUI.Label(new Rect(ancho * 0f, alto * 0.25f, ancho * 0.15f, alto * 0.05f),
            "lap: " + (vuelta + 1) + "/" + vueltasTope, skin.customStyles[2]);

        GUI.Label(new Rect(ancho * 0f, alto * 0.3f, ancho * 0.15f, alto * 0.05f),
            "pos: " + tuPosicion.ToString() + "/" + tiempos.Count, skin.customStyles[2]);

        GUI.Label(new Rect(ancho * 0.85f, alto * 0.85f, ancho * 0.15f, alto * 0.05f),
            "RECORD L.:" + cadMejorTiempo, skin.customStyles[1]);

        GUI.Label(new Rect(ancho * 0.85f, alto * 0.90f, ancho * 0.15f, alto * 0.05f),
            "BEST LAP:" + cadTuMejorTiempo, skin.customStyles[1]);

        GUI.Label(new Rect(ancho * 0.85f, alto * 0.95f, ancho * 0.15f, alto * 0.05f),
            infoMeta, skin.customStyles[1]);

        // Stars are drawn in runs of up to ten: 13 stars draw 3 icons and 20 stars draw 10, with
        // the full count written as a label.
        if (nestrella > 0) {
            int min;
            min = nestrella % 10;

            if (min == 0)
                min = 10;

            for (f = 0; f < min; f++)
                GUI.Box(new Rect(Screen.width * 0.01f * f, Screen.height * 0.1f, Screen.width * 0.1f, Screen.height * 0.15f), textEstrella);

            GUI.Label(new Rect(Screen.width * 0.00f * f, Screen.height * 0.1f, Screen.width * 0.1f, Screen.height * 0.15f), 
                nestrella.ToString());
        }

        if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.45f, Screen.width * 0.075f, Screen.height * 0.075f),
            string.Empty, skin.customStyles[5])) {
            // Toggling ver also makes each later line pass refresh the results text.
            ver = !ver;
            tratamientoVista();
        }


        if (finPartida) {
            // The circuit length is measured here so the window can show distances and speeds.
            ActulizarVista();
            if (curvaBezier)
                kms = DistanciaBezier(curvaBezier);

            GUI.skin = skin;
            windowRect = new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f);
            windowRect = GUI.Window(0, windowRect, DoMyWindow, cadenaLenguajes[npalabras]);
        }
    }

    // Cambio de vistas de los moviles 
    private void tratamientoVista() {
        // Follow distance and height multipliers; their count also sets the cycle length, so
        // indVista runs 0 to 6.
        float[] escalas = { 1f, 1.1f, 1.2f, 1.4f, 2, 4, 8 };

        // Views 0 to 2 use points on the target: 0 re-enables smooth follow, 1 attaches the camera
        // to "vistaCamara", 2 to "vistaExterior".
        if (indVista < 3) {
            if (camara) {
                string nombreVista = "vistaCamara";
                codigoCamara = camara.GetComponent<SmoothFollow>();
                codigoCamara.enabled = false;
                if (indVista == 2)
                    nombreVista = "vistaExterior";

                if (indVista == 0)
                    codigoCamara.enabled = true;

                Transform manos = codigoCamara.target.transform.Find(nombreVista);

                // Views 1 and 2 parent the camera to the view point so it moves with the vehicle,
                // but only when a menu component was found.
                if (!codigoCamara.enabled) {
                    if (codigoMenu) {
                        if (manos) {
                            camara.transform.position = manos.position;
                            camara.transform.rotation = manos.rotation;
                            camara.transform.parent = manos.transform;
                        } else
                            print("NO HAY 1");
                    }
                } else {
                    if (manos) {
                        codigoCamara.height = reservaHeight;
                        codigoCamara.distance = reservaDistance;
                        // Leaving an attached view: detaching the view point's children frees the
                        // camera for smooth follow again.
                        manos.DetachChildren();
                    } else
                        print("NO HAY 2");
                }
            }
        } else {
            if (camara) {
                codigoCamara = camara.GetComponent<SmoothFollow>();
                codigoCamara.enabled = true;
                // Views 3 to 6 keep smooth follow and stretch it, e.g. view 5 sets height and
                // distance to four times the stored values.
                codigoCamara.height = reservaHeight * escalas[indVista];
                codigoCamara.distance = reservaDistance * escalas[indVista];
            }
        }
        indVista++;
        if (indVista == escalas.Length)
            indVista = 0;
    }

    // Ventana de fin de carrera
    void DoMyWindow(int windowID) {
        GUI.skin = skin;

        // Track length in metres divided by lap seconds gives m/s; times 3600 / 1000 gives km/h,
        // e.g. 1000 m in 50 s shows 72 km/h.
        float kmsPorHora = (kms / mejortiempo);
        float kmsPorHora2 = (kms / tuMejortiempo);
        float kmsTotales = kms * vueltasTope;
        GUI.Label(new Rect(windowRect.width * 0.1f, windowRect.height * 0.05f, windowRect.width * 0.9f, windowRect.height * 0.4f),
            cadenaLenguajes[npalabras + 1] + cocheGanador);

        GUI.Label(new Rect(windowRect.width * 0.10f, windowRect.height * 0.09f, windowRect.width * 0.9f, windowRect.height * 0.4f),
            cadenaLenguajes[npalabras + 2] + tuPosicion + " " + ToTime(finTiempo - inicioTiempo));

        GUI.Label(new Rect(windowRect.width * 0.10f, windowRect.height * 0.13f, windowRect.width * 0.9f, windowRect.height * 0.2f),
           cadenaLenguajes[npalabras + 3] + ToTime(tuMejortiempo) + " " + (kmsPorHora2 * 60 * 60 / 1000).ToString("f0") + " km/h ");

        GUI.Label(new Rect(windowRect.width * 0.10f, windowRect.height * 0.17f, windowRect.width * 0.9f, windowRect.height * 0.2f),
            "CIRCUIT LENGTH:" + kms.ToString("f0") + " mts  ");

        GUI.Label(new Rect(windowRect.width * 0.10f, windowRect.height * 0.21f, windowRect.width * 0.9f, windowRect.height * 0.2f),
            "RACE DISTANCE: " + kmsTotales.ToString("f0") + " mts ");

        GUI.Label(new Rect(windowRect.width * 0.10f, windowRect.height * 0.25f, windowRect.width * 0.9f, windowRect.height * 0.2f),
            "LAP RECORD " + ToTime(mejortiempo) + " (" + mejorcoche + ") " + (kmsPorHora * 60 * 60 / 1000).ToString("f0") + " km/h");

        // This rebuilds cad as the finishing order, replacing the text ActulizarVista wrote in
        // OnGUI.
        CalcularResultados();

        // muestra tiempos de carrera
        GUI.Label(new Rect(windowRect.width * 0.5f, windowRect.height * 0.3f, windowRect.width * 0.9f, windowRect.height * 0.5f), cad);

        if (nestrella > 0) {
            for (int f = 0; f < nestrella; f++) {
                GUI.Box(new Rect(windowRect.width * 0.1f + f * 5, windowRect.height * 0.5f, windowRect.width * 0.15f, windowRect.height * 0.15f), textEstrella);

            }
            GUI.Label(new Rect(windowRect.width * 0.1f, windowRect.height * 0.5f, windowRect.width * 0.25f, windowRect.height * 0.15f), nestrella + " BONUS VELOCIDAD", GUI.skin.customStyles[0]);
        }

        // A top-three finish in race type 0 shows the extra-lap reward.
        if (tuPosicion <= 3 && tipoCarrera == 0) {
            GUI.Box(new Rect(windowRect.width * 0.1f, windowRect.height * 0.3f, windowRect.width * 0.15f, windowRect.height * 0.15f), textBandera);
            GUI.Box(new Rect(windowRect.width * 0.1f + 20f, windowRect.height * 0.31f, windowRect.width * 0.15f, windowRect.height * 0.15f), textBandera);
            GUI.Label(new Rect(windowRect.width * 0.1f, windowRect.height * 0.31f, windowRect.width * 0.25f, windowRect.height * 0.15f), "HAS GANADO UNA VUELTA MAS", GUI.skin.customStyles[0]);
        }
        


        if (GUI.Button(new Rect(windowRect.width * 0.10f, windowRect.height * 0.8f, windowRect.width * 0.3f, windowRect.height * 0.12f),
            "Jugar", skin.customStyles[3])) {
                if (tuPosicion <= 3 && tipoCarrera == 0) {
                    // The extra lap is kept in vueltasConseguidas, which GrabarDatos writes to the
                    // circuit file and Awake adds to vueltasTope after the reload.
                    vueltasConseguidas++;
                }
            Application.LoadLevel(Application.loadedLevelName);
        }

        if (GUI.Button(new Rect(windowRect.width * 0.6f, windowRect.height * 0.8f, windowRect.width * 0.3f, windowRect.height * 0.12f),
       "Abandonar", skin.customStyles[3]))
            Application.LoadLevel("menu0");
    }

    // Detecta cuando una nave pasa por una de las prismas que son los registros del cronometro
    // , Cuenta vueltas, guarda tiempos, posiciones y demas
    private void OnTriggerEnter(Collider other) {
        if (other.tag == "Crono" || other.tag == "CronoCoche") {
            // Vehicles are keyed by the name of their root object, so the trigger can hit any
            // child collider.
            string navebuscar = other.transform.root.name;

            if (!tiempos.ContainsKey(navebuscar)) {
                // The first pass only starts timing: the vehicle is registered with lap 0 and the
                // player's car takes the next place in arrival order.
                tiempos.Add(navebuscar, Time.time);
                nv.Add(navebuscar, 0);
                if (other.tag == "CronoCoche")
                    tuPosicion = tiempos.Count;
            } else {

                // si tiene control el crono de los usuarios entra en juego
                if (!EstaControlado(other.tag))
                    if (other.tag == "CronoCoche")
                        return;

                // A vehicle that finished is not timed again, even when a record adds a lap.
                if (listaPosiciones.Contains(navebuscar))
                    return;

                rtiempo = tiempos[navebuscar];
                nvueltas = nv[navebuscar];
                // Time since this vehicle's previous pass, e.g. passes at 12 s and 75 s give a 63
                // s lap.
                float tiempoVuelta = Time.time - rtiempo;

                infoMeta = (nvueltas + 1) + "/" + vueltasTope + " " + ToTime(tiempoVuelta) + " " + navebuscar;
                if (other.tag == "CronoCoche") {
                    listaTiempos.Add(tiempoVuelta);
                    vuelta++;

                    if (tiempoVuelta < mejortiempo) {
                        // A star is earned only when an earlier record existed, since the 1e12
                        // start value is not below 1e8.
                        if (mejortiempo < 1e8)
                            nestrella++;

                        mejortiempo = tiempoVuelta;
                        mejorcoche = navebuscar;
                        cadMejorTiempo = ToTime(mejortiempo);
                        infoMeta = "NEW RECORD!! ";
                        // In race type 1 each new record lengthens the race by one lap.
                        if (tipoCarrera == 1)
                            vueltasTope++;
                    }
                    if (tiempoVuelta < tuMejortiempo) {
                        tuMejortiempo = tiempoVuelta;
                        cadTuMejorTiempo = ToTime(tuMejortiempo);
                    }

                    // Called before this car's own lap count is raised, so its own entry is not
                    // counted.
                    tuPosicion = Posicion(vuelta);
                }

                // The pass time becomes the start of the next lap, and the lap count goes up by
                // one.
                tiempos[navebuscar] = Time.time;
                nv[navebuscar]++;

                // Reaching vueltasTope laps puts the vehicle in the finishing order; the player's
                // car finishing also stops its time and opens the results window.
                if (nv[navebuscar] >= vueltasTope) {
                    if (listaPosiciones.Count == 0)
                        cocheGanador = navebuscar;

                    listaPosiciones.Add(navebuscar);
                    if (other.tag == "CronoCoche") {
                        tuPosicion = listaPosiciones.Count;
                        finTiempo = Time.time;
                        finPartida = true;

                        if (bandera)
                            bandera.active = true;
                    }
                }
            }
            if (ver)
                ActulizarVista();
        }
    }

    // Pasa la variable float a string en el formato hora
    string ToTime(double segundos) {
        // Values above about 1e9 s, such as the 1e12 no-record value, are shown as a blank.
        if (segundos > 9.99999999e8)
            return " ";

        System.TimeSpan time = System.TimeSpan.FromSeconds(segundos);
        // Whole minutes, seconds and milliseconds in three digits, e.g. 83.456 s gives "1:23:456".
        return string.Format("{0}:{1:00}:{2:000}", (int)time.TotalMinutes, time.Seconds, time.Milliseconds);
    }

    // Pasa la variable float a string en el formato hora corto
    string ToTimeCorto(double segundos) {
        if (segundos > 9.99999999e8)
            return " ";

        System.TimeSpan time = System.TimeSpan.FromSeconds(segundos);

        // Minutes and two-digit seconds only, e.g. 83.456 s gives "1:23".
        return string.Format("{0}:{1:00}", (int)time.TotalMinutes, time.Seconds);
    }

    // Guarda partida
    void GrabarDatos() {
        // The view is saved even when no lap was timed.
        PlayerPrefs.SetInt("vista", indVista);

        // Without a record car there is nothing to store, so distance, stars and the circuit file
        // are left unchanged.
        if (mejorcoche == string.Empty)
            return;

        // guarda el acumulado de Kilometers
        float kmTotalAhora = PlayerPrefs.GetFloat("totalKms") + kms * vueltasTope;
        PlayerPrefs.SetFloat("totalKms", kmTotalAhora);

        // guarda las estrellas por coche
        PlayerPrefs.SetInt(cocheSeleccionado, nestrella);

        // In the web player only PlayerPrefs are used and no file is written.
        if (Application.platform == RuntimePlatform.WindowsWebPlayer)
            return;

        // guarda el record del circuito en <nivel>.dat
        string escena = Application.persistentDataPath + "/" + Application.loadedLevelName + ".dat";
        FileStream fs = new FileStream(escena, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        BinaryWriter bw = new BinaryWriter(fs);
        // Written as string, float, int; LeerDatos reads the same three values in the same order.
        bw.Write(mejorcoche);
        bw.Write(mejortiempo);
        bw.Write(vueltasConseguidas);
        bw.Flush();
        fs.Close();
    }

    // Lee partida
    void LeerDatos() {
        // lee las estrellas por coche
        nestrella = PlayerPrefs.GetInt(cocheSeleccionado);

        if (Application.platform == RuntimePlatform.WindowsWebPlayer)
            return;

        // lee el record del circuito de <nivel>.dat
        string escena = Application.persistentDataPath + "/" + Application.loadedLevelName + ".dat";
        // When the file is missing, the record fields keep their defaults and no extra laps are
        // added.
        FileInfo fi = new FileInfo(escena);

        if (fi.Exists) {
            FileStream fs = new FileStream(escena, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            BinaryReader br = new BinaryReader(fs);
            string c = string.Empty;
            float t = 0;
            try {
                c = br.ReadString();
                t = br.ReadSingle();
                vueltasConseguidas = br.ReadInt32();
                // Record fields are set only after all three reads succeed, so a short file leaves
                // the defaults.
                mejortiempo = t;
                cadMejorTiempo = ToTime(mejortiempo);
                mejorcoche = c;
                infoMeta = "(r)" + ToTime(t);
            } catch (System.Exception) {
                // A truncated or corrupt file counts as no record.
            }
            fs.Close();
        }
    }

    // Actuliza la ventana con los mejores tiempos
    private void ActulizarVista() {
        int f = 0;

        cad = string.Empty;
        cad2 = string.Empty;
        // cad2 lists the player's lap times, one per line.
        foreach (float d in listaTiempos) {
            cad2 += ToTime(d) + "\n";
        }
        foreach (KeyValuePair<string, float> k in tiempos) {
            // One line per registered vehicle in dictionary order: index, time from race start to
            // its latest pass, and laps completed.
            cad += f + ") " + ToTime(k.Value - inicioTiempo) + " " + nv[k.Key] + "\n";
            f++;
        }
    }

    // Calcula la longitud del circuito sumando las distancias entre los vertices de la curva
    private float DistanciaBezier(Transform bezier) {
        Mesh malla = bezier.GetComponent<MeshFilter>().mesh;
        Vector3[] vertices = malla.vertices;
        int siguiente = 0;
        float distancia = 0;

        // Sums the distances between neighbouring mesh vertices and closes the loop from the last
        // vertex to the first, e.g. four corners of a 10-unit square give 40.
        for (int f = 0; f < vertices.Length; f++) {
            siguiente = f + 1;
            if (siguiente == vertices.Length)
                siguiente = 0;

            // Only the x scale is applied, to both points.
            distancia += Vector3.Distance(vertices[f] * bezier.localScale.x, vertices[siguiente] * bezier.localScale.x);
        }
        return distancia;
    }

    // Calcula los resultados y los guarda en una cadena de texto
    void CalcularResultados() {
        cad = string.Empty;

        // Each finisher with the time from race start to its final pass, in finishing order.
        foreach (string o in listaPosiciones)
            cad += ToTime(tiempos[o] - inicioTiempo) + " " + o + "\n";
    }

    // Calcula la posicion del coche
    int Posicion(int vueltas) {
        // One place plus every vehicle whose lap count has reached vueltas, e.g. rivals on 2, 3
        // and 1 laps with vueltas 2 give position 3.
        int pos = 1;

        foreach (KeyValuePair<string, int> k in nv) {
            if (k.Value >= vueltas)
                pos++;
        }
        return pos;
    }

    // Comprueba si hay componente CronoControl lo que indica que esta
    // Controlando el recorrido por todas la naves
    bool EstaControlado(string coch) {
        bool controlado = false;

        // Only the player's car can be controlled, so any other tag gives false.
        if (coch != "CronoCoche")
            return false;

        // With no control object the player's laps are always counted.
        if (!control)
            return true;

        codigoSemaforo.cambiarColor(0);

        // haPasado is consumed here, so each time the control sets it only one lap of the player's
        // car is counted.
        if (codigoControl.haPasado) {
            codigoControl.haPasado = false;
            controlado = true;
        }

        return controlado;
    }

    // Resetea valores para cambiar de circuito
    public void resetDatosFiles() {
        // Back to the no-record values: times show blank, the next lap becomes the record, and
        // GrabarDatos skips saving while mejorcoche is empty.
        mejortiempo = 1e12f;
        cadMejorTiempo = string.Empty;
        tuMejortiempo = 1e12f;
        cadTuMejorTiempo = string.Empty;
        mejorcoche = string.Empty;
    }
}
