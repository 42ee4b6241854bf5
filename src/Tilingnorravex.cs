using UnityEngine;

public class Tilingnorravex : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		// Scrolls 0.3 texture heights per second. The texture needs repeat wrapping to loop.
		float offset = Time.time * 0.3f;
		renderer.material.mainTextureOffset = new Vector2(0, offset);
	}
}
