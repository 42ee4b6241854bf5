/*
 * On Awake, paints this object's material one of six random colors, and the root's child Sphere
 * too when mirarEsfera is set.
 */
using UnityEngine;

public class CambiarColor : MonoBehaviour {


public bool mirarEsfera;

	// Use this for initialization
	void Awake () {
CambiaColor();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void CambiaColor (){
	Color colorA = new Color(0.2f, 0.3f, 0.4f, 0.5f);
// Range excludes 6, so num is 0 to 5 and always replaces the initial colorA.
int num = Random.Range(0,6);
if(num==0){
colorA = Color.red;
}
if(num==1){
colorA = Color.white;
}
if(num==2){
colorA = Color.yellow;
}
if(num==3){
colorA = Color.green;
}
if(num==4){
colorA = Color.magenta;
}
if(num==5){
colorA = Color.cyan;
}

if (renderer.material){
renderer.material.color=colorA;
}

if(!mirarEsfera){return;}

GameObject obj = GameObject.Find(transform.root.name+"/Sphere");
if(obj){
obj.renderer.material.color=colorA;
}
}
	



}
