/*
 * Resets vehicles that fall onto this trigger by calling Recolocar on their root object. The
 * collider tag picks player or AI, and the root name picks car or bike.
 */
using UnityEngine;

public class SueloFin : MonoBehaviour {
	PlayerCar_Script codigoPlayer;
	MotoScriptJ codigoMoto;
	AICar_Script codigoIA;
	AIMoto_Script codigoMotoIA;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other) {

		print("cae"+other.name);
		if (other.tag=="CronoCoche"){
			// The player bike is recognised only by a root named exactly "moto".
			if(other.transform.root.name!="moto"){
				codigoPlayer = other.transform.root.GetComponent<PlayerCar_Script>();

				codigoPlayer.Recolocar();
			}else{
				codigoMoto = other.transform.root.GetComponent<MotoScriptJ>();

				codigoMoto.Recolocar();
			}
		}
		if (other.tag=="Crono"){
			// AI bikes are told apart from AI cars by a root name whose first three letters, in
			// any case, are "MOT".
			if(other.transform.root.name.Substring(0,3).ToUpper()=="MOT"){
				codigoMotoIA = other.transform.root.GetComponent<AIMoto_Script>();
				codigoMotoIA.Recolocar();
			}else{
				codigoIA = other.transform.root.GetComponent<AICar_Script>();
				codigoIA.Recolocar();
			}
		}
		
	}


	
}
