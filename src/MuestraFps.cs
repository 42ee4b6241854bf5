using UnityEngine;

public class MuestraFps : MonoBehaviour {
	public GUIText texto; 
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Unsmoothed rate from the last frame: a 0.02 s frame shows 50.
		texto.text= (1/Time.deltaTime).ToString();
	}
}
