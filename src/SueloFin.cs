using UnityEngine;

public class SueloFin : MonoBehaviour {
	PlayerCar_Script codigo;
	MotoScriptJ codigo1;
	AICar_Script codigo2;
	AIMoto_Script codigoM;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Respawns vehicles that touch this floor. Tag CronoCoche marks player vehicles and Crono
	/// marks AI ones. Each root must carry the matching script.
	/// </summary>
	void OnTriggerEnter(Collider other) {

		print("cae"+other.name);
		if (other.tag=="CronoCoche"){
			if(other.transform.root.name!="moto"){
				codigo = other.transform.root.GetComponent<PlayerCar_Script>();

				codigo.Recolocar();
			}else{
				codigo1 = other.transform.root.GetComponent<MotoScriptJ>();

				codigo1.Recolocar();
			}
		}
		if (other.tag=="Crono"){
			// An AI motorbike is a root whose name starts with "MOT" in any case. A root name
			// under 3 characters throws here.
			if(other.transform.root.name.Substring(0,3).ToUpper()=="MOT"){
				codigoM = other.transform.root.GetComponent<AIMoto_Script>();
				codigoM.Recolocar();
			}else{
				codigo2 = other.transform.root.GetComponent<AICar_Script>();
				codigo2.Recolocar();
			}
		}
		
	}


	
}
