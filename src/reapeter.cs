/*
 * While aktyvus is set and target is assigned, the behaviour chosen in busenos is applied every
 * frame. Because of ExecuteInEditMode, this also happens in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class reapeter : MonoBehaviour {
	public Transform target;
	public bool aktyvus;
	public Busenos busenos;
	public Vector3 corection = new Vector3(1, 1, 1);

	public enum Busenos{
		rotation, positionGlobal, suktiObjekta, suktiTargetAplink
	}
	void Start () {
	
	}
	void Update () {
		if (aktyvus) {
			if (target) {
				switch (busenos) {
				case Busenos.rotation:
					sukti ();
					break;
				case Busenos.positionGlobal:
					Pozicija ();
					break;
				case Busenos.suktiObjekta:
					Sukasi ();
					break;
				case Busenos.suktiTargetAplink:
					TargetRotata ();
					break;
				}

			}

			}
	
	}

	void sukti(){
		// Copies the target's local rotation, not its world rotation.
		transform.localRotation = target.localRotation;
	}

	void Sukasi(){
		// Ignores target and orbits the world origin about world up at 20 degrees per second.
		transform.RotateAround (Vector3.zero, Vector3.up, 20 * Time.deltaTime);
	}

	void Pozicija(){
		// A positive corection component scales the target's coordinate, and zero or negative
		// keeps this object's own, so corection (1,0,2) with target (3,5,4) gives (3, own y, 8).
		float x = corection.x > 0 ? target.position.x * corection.x : transform.position.x;
		float y = corection.y > 0 ? target.position.y * corection.y : transform.position.y;
		float z = corection.z > 0 ? target.position.z * corection.z : transform.position.z;
		Vector3 pos = new Vector3 (x, y, z);
		transform.position = pos;
	}



	void TargetRotata(){
		// Unlike Pozicija, a zero component here sets that angle to 0 instead of keeping this
		// object's own.
		float x = target.eulerAngles.x * corection.x;
		float y = target.eulerAngles.y * corection.y;
		float z = target.eulerAngles.z * corection.z;
		Vector3 pos = new Vector3 (x, y, z);
		transform.eulerAngles = pos;
	}




}
