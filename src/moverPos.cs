/*
 * Drives a rig from inputs held in inputC. Each frame Update runs one zoom mode and one movement
 * mode, both chosen in the inspector. Movement either pans movingTarget within clamped limits
 * around its starting local position, or orbits it by accumulated angles. Zoom either slides this
 * object between two markers, or pushes zoomTarget along moveAxis, optionally through a UI slider.
 * Start must run first, since it captures the start position, the markers and santikis.
 */
using UnityEngine;
using UnityEngine.UI;

public class moverPos : MonoBehaviour {


public Vector2 inputSpeed = new Vector2(0.3f, 0.3f);
public Vector3 moveX = new Vector3(-1, 0, 0);
public Vector3 moveY = new Vector3 (0, 0, -1);
public Vector2 inputLimits = new Vector2(15, 15);
public Transform movingTarget;
private Vector3 moveStartPosition;

private Vector3 zoomPos;
public float zoomSpeed = 1;
public Vector2 zoomLimits = new Vector2(0.2f, 0.8f);
public Vector3 moveAxis = new Vector3(1, 0, 0);

public enum JudejimooTipas{
	judinti,
	sukti,
		none
}
public JudejimooTipas judejimooTipas;

public enum ZoomTipas{
	zoom,
	zoomMove,
		none
}
public ZoomTipas zoomTipas;

public Transform zoomTarget;
public bool rotate;
public Vector3 startMarker ;
public Vector3 endMarker ;
private Vector2 input;

private float speedCorector = 10;

private Vector3 inputRot;
public Vector4 inputRotLimits = new Vector4(-180, 180, -180, 180);
public Vector2 inputRotSpeed = new Vector2(1, 1);
public float zoom = .5f;

public float santikis;
public float optimalusEkranas = 400;
public Vector4 simpleLimits;

public Transform sliderTarget;
private Slider slider;

	void MoverPosition(){
		Vector3 positionOffset = Vector3.zero;
		Vector3 v = Vector3.zero;
		Vector3 j = Vector3.zero;

		if(inputC.inputMove.x != 0 || inputC.inputMove.y != 0){
			// Input accumulates across frames. santikis is optimalusEkranas over Screen.height, so
			// with 400 on an 800-pixel screen each unit of input moves half as far.
			input.x -= inputC.inputMove.x * inputSpeed.x * santikis;
			input.y -= inputC.inputMove.y * inputSpeed.y * santikis;
			input.x = Mathf.Clamp(input.x, -inputLimits.x , inputLimits.x);	
			input.y = Mathf.Clamp(input.y, -inputLimits.y , inputLimits.y);	
		}

		// The same scalar fills every axis, so moveX and moveY alone give the directions: input.x
		// of 2 with moveX (-1,0,0) shifts x by -2.
		v = new Vector3(input.x, input.x, input.x);
		j = new Vector3(input.y, input.y, input.y);

		positionOffset = Vector3.Scale(v, moveX) + Vector3.Scale(j, moveY);

			movingTarget.localPosition = positionOffset + moveStartPosition;
		
	}

	void Zoom(){
	
		zoom += (inputC.inputZoom.x * zoomSpeed + inputC.inputZoom.y * zoomSpeed) / 10;
		zoom = Mathf.Clamp(zoom, zoomLimits.x, zoomLimits.y);
		transform.localPosition = Vector3.Lerp(startMarker, endMarker,zoom);
		if(zoom < .5f){
			// Below zoom 0.5, rotation speed follows zoom, so 0.25 gives 5. At 0.5 or above it
			// keeps its last value, which starts at 10.
			speedCorector = zoom * 20;	
		}

	}

	void Start(){
		if(!movingTarget){
		movingTarget = transform;	
		}
		if(judejimooTipas == JudejimooTipas.sukti){
		Vector3 rotacija = movingTarget.transform.eulerAngles;
		// inputRot holds yaw in x and pitch in y, the reverse of Euler order.
		inputRot = new Vector3(rotacija.y, rotacija.x, 0);
		}

		if(movingTarget){
			moveStartPosition = movingTarget.transform.localPosition;
		}
		inputC.simpleLimits=simpleLimits;

		if(sliderTarget){
		slider = sliderTarget.GetComponent<Slider>();
		}
		
		startMarker = zoomTarget.localPosition;
		// Mirrors zoomTarget through this object's position, so a zoom of 0.5 puts the object back
		// where it started.
		endMarker = transform.localPosition + transform.localPosition - zoomTarget.localPosition;
		zoomPos = zoomTarget.localPosition;
		
		santikis = optimalusEkranas / Screen.height;
	}


	void Update () {
		switch (zoomTipas)
		{
			case ZoomTipas.zoom:
			Zoom ();
			break;
			
			case ZoomTipas.zoomMove:
			ZoomMove();
			break;
		
			case ZoomTipas.none:
			break;

		}

		switch (judejimooTipas)
		{
			case JudejimooTipas.judinti:
			
		
			MoverPosition ();
			break;
			
			case JudejimooTipas.sukti:
			MoverRotation ();
			break;

			case JudejimooTipas.none:
			break;

		}

	}

	void ZoomMove(){
		if(sliderTarget){
			// Here the slider's own range clamps the value; zoomLimits apply only when there is no
			// slider.
			slider.value += (inputC.inputZoom.x * zoomSpeed + inputC.inputZoom.y * zoomSpeed) / 10;
			zoom = slider.value;
		}
		else{
		zoom += (inputC.inputZoom.x * zoomSpeed + inputC.inputZoom.y * zoomSpeed) / 10;
		zoom = Mathf.Clamp(zoom, zoomLimits.x, zoomLimits.y);
	
		}
		Vector3 zoomOffset = new Vector3(zoom * moveAxis.x,zoom * moveAxis.y , zoom * moveAxis.z) + zoomPos;
		zoomTarget.localPosition = zoomOffset;
	}

	void MoverRotation(){
		if(inputC.inputMove.x != 0 || inputC.inputMove.y != 0){
			inputRot.x += inputC.inputMove.x * inputRotSpeed.x * speedCorector;
			inputRot.y -= inputC.inputMove.y * inputRotSpeed.y * speedCorector;


		// An x limit from 0 to 20 inclusive turns off horizontal clamping and leaves free
		// rotation; the test on z does the same for vertical.
		if(inputRotLimits.x < 0 || inputRotLimits.x > 20){
			inputRot.x = Mathf.Clamp(inputRot.x,inputRotLimits.x , inputRotLimits.y);
		}	
		if(inputRotLimits.z < 0 || inputRotLimits.z > 20){
			inputRot.y = Mathf.Clamp(inputRot.y, inputRotLimits.z , inputRotLimits.w);	
		}

			float x = inputRot.x;
			float y =inputRot.y;

			// Wraps into 0 to 360, so -30 becomes 330.
			x = Mathf.Repeat(360 + x, 360);
			y = Mathf.Repeat(360 + y, 360);

			movingTarget.localRotation = Quaternion.Euler(y,x, 0);

		}
	}

}
