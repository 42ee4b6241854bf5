using UnityEngine;

public class CamaraCenital : MonoBehaviour { //camara para el minimapa
	
	public Transform target; // de donde saca los datos el script

	void Start () {
	
	}
	

	void LateUpdate()  {
	    //situa la camara encima del coche
    	transform.position = new Vector3(target.position.x,transform.position.y,target.position.z);
		//rota la camara junto a el coche
		Vector3 dir = new Vector3(0.0f,  0.0f,  0.0f);
    	// A pitch of 90 points the camera straight down, and copying the yaw keeps the minimap
    	// turning with the car.
    	dir.x = 90;
    	dir.y = target.rotation.eulerAngles.y;
    	dir.z = target.rotation.eulerAngles.z;
    	transform.rotation = Quaternion.Euler(dir);
	}
}
