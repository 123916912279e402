/*
 * Rotates this object every frame, also in the editor, to the `variklis` z angle times `greitis`
 * plus `ofSet`, on the axes scaled by `asis`.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class motionRFlow : MonoBehaviour {
	public Transform variklis;
	public float ofSet;
	public float greitis = 1f;
	public Vector3 asis = new Vector3(0f, 0f, 1f);
	
	// Update is called once per frame
	void Update () {
	if(variklis)Variklis();
	}
	void Variklis(){
		float laipsnis = variklis.localEulerAngles.z * greitis + ofSet;
		transform.localEulerAngles = new Vector3(laipsnis * asis.x, laipsnis * asis.y, laipsnis*asis.z);
	}
}
