using UnityEngine;

public class MideBezier : MonoBehaviour {
	public float dist;
	
	// Use this for initialization
	void Start () {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		int i=0;
		int j=0;
		while (i < vertices.Length){
			j = i+1;
			if(j==vertices.Length){
				j = 0;    // Reset to not exceed array size.
			}
			// Adds each vertex-to-next distance plus the closing segment back to the first. Only x
			// scale is applied, so scale must be uniform.
			dist += Vector3.Distance(vertices[i]*transform.localScale.x,vertices[j]*transform.localScale.x );

			i++;
		}
		print("dist="+dist);

	
	}

}
