/*
 * Every frame turns this object to face the main camera, with downward as its up direction.
 */
using UnityEngine;

public class lookAtCamera : MonoBehaviour {
	

	
	void Start(){
		
	}
	
	void Update () {
		transform.LookAt(Camera.main.transform.position, -Vector3.up);
	}
}
