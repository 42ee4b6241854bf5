using UnityEngine;


public class CronoControl : MonoBehaviour // script que avisa al semáforo de en que casilla estamos en el mapa para que cambie de color y de la vuelta
{	public bool haPasado; // true = la casilla esta en verde , false = en rojo
	public Transform semaforo; // contiene el codigo para los colores
	private SemaforCambiarC codigoSemaforo; // codigo del semaforo en especial
	
	void Start()
	{
		codigoSemaforo=semaforo.GetComponent<SemaforCambiarC>();
		// Red, state 0, until the car passes; state 1 is green.
		codigoSemaforo.cambiarColor(0);//se avisa al semaforo del estado de la casilla
	}
	
	void OnTriggerEnter(Collider other)//cuando el coche del jugador pasa por la casilla se activa y se avisa al semaforo
	{
		// Only colliders tagged CronoCoche count. Nothing here sets haPasado back to false.
		if (other.tag == "CronoCoche") 
		{	haPasado = true; //se activa la busqueda de comienzo de vuelta
        	codigoSemaforo.cambiarColor(1);//se avisa al semaforo del paso por la casilla
		}
		
	}
	
	void Update() //update vacio por si hay que añadir comportamiento a los cronos
	{
		
	}
}
