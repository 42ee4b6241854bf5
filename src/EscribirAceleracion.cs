/*
 * Shows the device accelerometer reading in a top-left label sized by two screen fractions.
 */
using UnityEngine;

public class EscribirAceleracion : MonoBehaviour {
	
	public float anchoBoton =0.5f;
	public float altoBoton =0.2f;

	void OnGUI () {
	GUI.Label (new Rect  (0, 0, Screen.width*anchoBoton, Screen.height*altoBoton ), "Aceleracion: "+Input.acceleration);
	}
}
