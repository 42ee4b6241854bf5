using UnityEngine;

// A Rect, but each component is scaled from 0-100 to 0-1
[System.Serializable]
public class ScaledRect
{
	public float left;
	public float top;
	public float width;
	public float height;
	
	public ScaledRect(float left, float top, float width, float height)
	{
		this.left = left;
		this.top = top;
		this.width = width;
		this.height = height;
	}
	
	/// <summary>
	/// Fields are percentages of the total size. For example, left 10 with width 800 and offset 0
	/// gives 80.
	/// </summary>
	public Rect RelativeRect(float offsetLeft, float offsetTop, float totalWidth, float totalHeight){
		//crea coordenadas relativas en funcion de la resolucion//
		float calcLeft=offsetLeft+left*totalWidth/100f;
		float calcTop=offsetTop+top*totalHeight/100f;
		float calcWidth=width*totalWidth/100f;
		float calcHeight=height*totalHeight/100f;
		return new Rect(calcLeft, calcTop, calcWidth, calcHeight);
		
		
	}
	
	/// <summary>
	/// Scales against another rect, such as a window, instead of the screen.
	/// </summary>
	public Rect RelativeRect(Rect relativeRect){
		//crea coordenadas relativas en funcion de la resolucion//
		return RelativeRect(relativeRect.x, relativeRect.y, relativeRect.width, relativeRect.height);
		
		
	}
	/// <summary>
	/// Reads Screen size on every conversion, so a resolution change is picked up the next time.
	/// </summary>
	public static implicit operator Rect(ScaledRect scaledRect){
		return scaledRect.RelativeRect(0, 0, Screen.width, Screen.height);
	}
	
	
}
