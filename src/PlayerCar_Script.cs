using UnityEngine;

public class PlayerCar_Script : MonoBehaviour { //conduce el vehiculo del jugador con la inclinacion y los toques
	public float sensH = 5; // sensibilidad del giro, de 1 a 10
	public float sensV = 5; // sensibilidad del acelerador, de 1 a 10
	public float velocidadMax = 25; // metros por segundo
	public float aceleracion = 8;
	public float radioGiro = 25; // radio del giro con la inclinacion al maximo
	float velocidad;
	Vector3 posOrig;
	Quaternion rotOrig;

	void Awake () {
		posOrig = transform.position;
		rotOrig = transform.rotation;
	}

	void Update () {
		// un toque en la mitad derecha acelera y en la izquierda frena
		float acelerador = Mathf.Clamp(Input.acceleration.y * sensV, -1, 1);
		foreach (Touch toque in Input.touches)
			acelerador += toque.position.x > Screen.width / 2 ? 1 : -1;
		acelerador = Mathf.Clamp(acelerador, -1, 1);
		float giro = Mathf.Clamp(Input.acceleration.x * sensH, -1, 1);
		velocidad = Mathf.Clamp(velocidad + acelerador * aceleracion * Time.deltaTime, 0, velocidadMax);
		// el giro sigue a la velocidad, asi una inclinacion fija traza un circulo
		transform.Rotate(0, giro * velocidad / radioGiro * Mathf.Rad2Deg * Time.deltaTime, 0, Space.World);
		transform.position += transform.forward * (velocidad * Time.deltaTime);
	}

	// lo devuelve a la salida, parado
	public void Recolocar () {
		transform.position = posOrig;
		transform.rotation = rotOrig;
		velocidad = 0;
	}
}
