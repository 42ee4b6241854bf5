using UnityEngine;

public class CambiarAlpha : MonoBehaviour // Cambia el alpha del la luz random para que al conducir no pueda ver lo que le toca a causa de eso
{
	
	float tiempoInicio;
	Color  colora = new Color( 1, 1, 1, 0);
	Color  colorb = new Color( 1, 1, 1, 1);
	Color  colorc = new Color( 1, 1, 1, 1);
	Color lerpedColor = Color.white;
	
	//se hace el cambio cuando las lucecitas estan activas
	void OnEnable () {
		guiTexture.color = colora;
		// Stretches the texture over the whole screen.
		guiTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		tiempoInicio = Time.time;
	}
	
	//cambio de color o colores para tapar la pantalla sin pararla
	void  Update (){	
		// The fade takes 10 seconds, e.g. after 5 s the alpha is halfway. Lerp clamps, so it then
		// stays at colorb.
		lerpedColor = Color.Lerp (colora, colorb, (Time.time - tiempoInicio)/10);
		guiTexture.color = lerpedColor;
		// Once colorb is reached the two colours swap and the timer restarts, so the fade pulses
		// back and forth.
		if (lerpedColor ==colorb){
			colorc=colora;
			colora=colorb;
			colorb=colorc;
			tiempoInicio = Time.time;
		}
		
		
	}
	
}
