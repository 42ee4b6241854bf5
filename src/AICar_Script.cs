using UnityEngine;

public class AICar_Script : MonoBehaviour { //conduce los coches de la IA por los puntos de la ruta
	public float EngineTorque = 600; // RPM que gana el motor por segundo
	public float MaxEngineRPM = 3000;
	public float EngineRPM;
	public float MenosEngineRPM; // recorte de RPM de una zona lenta, se pasa con el tiempo
	public Transform ruta; // sus hijos son los puntos de paso, en orden
	int indPunto;

	void Update () {
		MenosEngineRPM = Mathf.Max(0, MenosEngineRPM - 500 * Time.deltaTime);
		EngineRPM = Mathf.Min(EngineRPM + EngineTorque * Time.deltaTime, MaxEngineRPM - MenosEngineRPM);
		Transform punto = ruta.GetChild(indPunto);
		transform.LookAt(punto);
		transform.position += transform.forward * (EngineRPM / 150 * Time.deltaTime);
		// cerca del punto se va a por el siguiente
		if (Vector3.Distance(transform.position, punto.position) < 4)
			indPunto = (indPunto + 1) % ruta.GetChildCount();
	}

	// lo pone en el ultimo punto de paso mirando al siguiente, parado
	public void Recolocar () {
		transform.position = ruta.GetChild((indPunto + ruta.GetChildCount() - 1) % ruta.GetChildCount()).position;
		transform.LookAt(ruta.GetChild(indPunto));
		EngineRPM = 0;
	}
}
