/*
 * Spins the object at speed degrees per second, wrapping the angle into 0 to 360 and scaling it
 * per local axis by limits.
 */
using UnityEngine;

public class sukti : MonoBehaviour {
	public float sukasi;
	public float speed = 360;
	public Vector3 limits = new Vector3(1,0,0);

	void Start () {
	
	}
	
	void Update () {
		sukasi += speed * Time.deltaTime;

		sukasi = Mathf.Repeat (sukasi, 360);

		transform.localEulerAngles = new Vector3 (sukasi*limits.x, sukasi*limits.y, sukasi*limits.z);


	}

}
