/*
 * Scrolls this renderer's material textures. animate moves _MainTex along offsetAxis by time times
 * scrollSpeed, and controlAnimation sets it to the fixed control value. secondColor also sets
 * _Spalva from secondCntrol.
 */
using UnityEngine;

public class offset : MonoBehaviour {


public bool animate;
public bool controlAnimation;
public float scrollSpeed = 0.5f;
public float control = 0.5f;
public Vector2 offsetAxis = new Vector2(1, 0);

public bool secondColor;
public float secondCntrol = 0.5f;

	void Update(){
		if(animate){
			animateTexture();
		}
		if(controlAnimation){
			controlTexture();
		}
	}
	void animateTexture () {

		float offset = Time.time * scrollSpeed;
		
		if(secondColor){
				secondTextureAnim(secondCntrol);}
			textureAnim(offset);

	}
	
	void controlTexture () {
		
		textureAnim(control);
		if(secondColor){
		secondTextureAnim(secondCntrol);}
	}
	
	void textureAnim (float offset) {
		Vector2 offsetVector = new Vector2(offset * offsetAxis.x ,offset * offsetAxis.y );
		renderer.material.SetTextureOffset("_MainTex", offsetVector );
	}
	
	void secondTextureAnim (float offset) {
		// Abs keeps the _Spalva offset non-negative: axis (-1,0) with 0.5 gives (0.5,0).
		Vector2 offsetVector = new Vector2 (Mathf.Abs(offset * offsetAxis.x),Mathf.Abs(offset * offsetAxis.y));
		renderer.material.SetTextureOffset("_Spalva", offsetVector );
	}
}
