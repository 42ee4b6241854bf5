/*
 * Turns each new touch into an OnMouseDown message sent to whatever collider the main camera's ray
 * through it hits first.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour
{
	void Update() {
				
		
		for( int i = 0; i < Input.touchCount; i++ ) {
			RaycastHit hit;
			Touch t = Input.GetTouch(i); 
			if( t.phase.Equals( TouchPhase.Began )) {
				Ray mRay = Camera.main.ScreenPointToRay( Input.GetTouch(i).position );
				if( Physics.Raycast( mRay, out hit )) {
					hit.transform.gameObject.SendMessage( "OnMouseDown" );
				}
			}
		}
	}
}
