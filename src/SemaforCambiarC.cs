using UnityEngine;

public class SemaforCambiarC : MonoBehaviour {
	public Texture[] textures;
	
	// Update is called once per frame
	void Update () {
	
	}

	public void cambiarColor(int rindex){
		// rindex must be a valid index into textures. renderer.material gives this object its own
		// material copy.
		renderer.material.mainTexture=textures[rindex];
	
	}
}
