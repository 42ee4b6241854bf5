/*
 * Presents one of several objects in turn: each frame the viewer moves to the selected object's x
 * and y, keeping its own z, and looks at it, while the object turns with smoothed device tilt. Two
 * side buttons change the selection, wrapping at both ends, and trigger a single recount of the
 * object's transforms and of the vertices in its leaf meshes.
 */
using UnityEngine;

public class MostrarVehiculo : MonoBehaviour {
	public GameObject[] miraa; 
	int index = 0;
	int nvertices = 0;
	bool flag = true;
	int np;
	Vector3 dir = Vector3.zero;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3( miraa[index].transform.position.x,
		                                 miraa[index].transform.position.y,
		                                 transform.position.z);
		
		transform.LookAt(miraa[index].transform);
		
		
		// dir follows the acceleration, smoothed over about half a second.
		dir = Vector3.Lerp(dir, Input.acceleration, Time.deltaTime / 0.5f);
		
		// Tilt is amplified five times and clamped, e.g. a y reading of 0.1 gives -0.5 and
		// anything past 0.2 saturates at -1 or 1.
		float pitch =Mathf.Clamp(-dir.y * 5, -1, 1);
		float roll =Mathf.Clamp(-dir.x * 5, -1, 1);
		
		// Applied every frame, so a steady tilt keeps the object turning.
		miraa[index].transform.Rotate( new Vector3 (roll,pitch,0));
	}


	void OnGUI(){

		int nchild=0;


		if(GUI.Button(new Rect ( 0,Screen.height*0.2f, Screen.width*0.1f, Screen.height*0.8f),"<-") ){
			index++;
			flag=true;
		}
	
		if(GUI.Button(new Rect ( Screen.width*0.9f,0, Screen.width*0.1f, Screen.height),"->") ){
			index--;
			flag=true;
		}
		// The count runs only after a selection change, not on every GUI call.
		if (flag ){
			nvertices = 0;
			np=0;
			// Wraps the index: past the last object goes to 0, below 0 goes to the last.
			if(index>miraa.Length-1)index = 0;
			print("NHa");
			if(index<0)index = miraa.Length-1;
			print("NHab");
			Transform[] t = miraa[index].GetComponentsInChildren<Transform>();
			print("NHabc");
			
			foreach (Transform g in t) {
				nchild=g.GetChildCount();
				np++;
				print ("NH"+nchild+g.name);
				// Only transforms without children are read as meshes, so each leaf needs a
				// MeshFilter; np counts every transform, root included.
				if(nchild==0){
					Mesh nmesh = g.GetComponent<MeshFilter>().mesh;
					nvertices += nmesh.vertices.Length;
				}
			}
			
			flag = false;
		}

			GUI.Label (new Rect ( Screen.width/4,0, Screen.width, Screen.height*0.2f),miraa[index].name+" ( "+nvertices+" vertices)\n ( "+np+" piezas)");

	}
}
