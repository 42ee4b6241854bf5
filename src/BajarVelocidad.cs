using UnityEngine;

public class BajarVelocidad : MonoBehaviour //reduce la velocidad de los coches y motos de la IA al entrar en la zona
{
	private AICar_Script codigoIA;
	private AIMoto_Script codigoMoto;

	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.root.tag=="CarComputer"){
			// The vehicle type is read from the first three letters of the root name, which
			// ColocarObjetos sets to Car or Mot.
			if(other.transform.root.name.Substring(0,3)=="Car"){
				codigoIA = other.transform.root.GetComponent<AICar_Script>();
				// Cars: the RPM cut becomes half the current RPM, e.g. 6000 RPM gives 3000, but
				// only while the RPM still exceeds the current cut.
				if(codigoIA.EngineRPM-codigoIA.MenosEngineRPM>0){
					codigoIA.MenosEngineRPM = codigoIA.EngineRPM/2;
				}
				
			}
			if(other.transform.root.name.Substring(0,3)=="Mot"){
				codigoMoto = other.transform.root.GetComponent<AIMoto_Script>();
				if(codigoMoto.EngineRPM-codigoMoto.MenosEngineRPM>0){
					codigoMoto.MenosEngineRPM = codigoMoto.EngineRPM/4;
				}
				
			}
		}
	}

}
