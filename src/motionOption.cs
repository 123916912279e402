/*
 * Solves a crank-and-rod triangle in the XY plane, also in the editor. From the `variklis` angle
 * it places `lookAtTarget` along y, tilts this object, copies chosen axes of `mover` and scales
 * `ugnis` by the extension. `UpdateStart` measures the link lengths once; setting `update`
 * remeasures them.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class motionOption : MonoBehaviour {
	public float rotation;
	private float size;
	private float sizeMax;
	
	public Transform mover;
	public Transform lookAtTarget;
	public Transform variklis;
	public Transform ugnis;
	
	public Vector3 moverAxis = new Vector3(1f,1f,0f);
	public Vector3 lookAtAxis = new Vector3(0f,0f,1f);
	
	private Vector3 stumoklisPos;
	private Vector3 moverPos;
	private Vector3 variklisPos;
	//atstumas tarp kampuA
	private float distanceA;
	//atstumas tarp kampuB
	private float distanceB;
	//atstumas tarp kampuC
	private float distanceC;
	
	public bool update;
	public bool activate;
	private Vector3 StartPos;
	
	// Use this for initialization
	void Start () {
	UpdateStart();
	}
	
	void UpdateStart(){
		StartPos = transform.position;
		update = false;
	if(mover){
			moverPos = new Vector3(mover.position.x,mover.position.y,0f);
		}
		stumoklisPos = new Vector3(lookAtTarget.position.x,lookAtTarget.position.y, 0f);
		distanceB = Vector3.Distance(stumoklisPos, moverPos);

		variklisPos = new Vector3(variklis.position.x,variklis.position.y,0f);
		distanceC = Vector3.Distance(variklisPos, moverPos);
		distanceA = Vector3.Distance(variklisPos,stumoklisPos);
		
		// The longest possible reach, with rod and crank in line.
		sizeMax = distanceB + distanceC;
	}

	// Update is called once per frame
	void Update () {
		// `UpdateStart` clears `update`, so the motion steps below still run in the same frame.
		if(update)UpdateStart();
		if(mover && !update && activate)Mover(); 
		if(variklis && !update && activate)Kampai();
		if(ugnis && !update && activate)Ugnis();
	}

	void Ugnis(){
		Vector3 sizeStart = new Vector3(1,3,1);
		Vector3 sizeFinish = new Vector3(1,0.5f,1);
		ugnis.localScale = Vector3.Lerp(sizeStart ,sizeFinish , size);
	}

	void Kampai(){
		float kampasA = 0;
		float kampasB = variklis.localEulerAngles.z + rotation;
		float kampasC = 0;
		float kampoZenklas = -1f;
		
		kampasB = Mathf.Repeat(kampasB,360);
		// The angle is folded into 0..180, and the sign records which side so the rod tilt flips.
		if(kampasB > 180)
		{
			kampasB = 360 - kampasB;
			kampoZenklas = 1;
		}
		// Keeps `sin(B)` away from zero, which is divided by below.
		if(kampasB == 0) kampasB = 0.01f;
		if(kampasB == 180) kampasB = 179.9f;
		// Law of sines. Example: crank 1, rod 3, B 90° give sin C = 1/3, C ≈ 19.47°, A ≈ 70.53°,
		// and `distanceA` ≈ 3*sin A ≈ 2.83.
		kampasC = (distanceC * Mathf.Sin(kampasB * Mathf.PI/180))/distanceB;
		kampasC = 180f * Mathf.Asin(kampasC)/Mathf.PI;
		kampasA = 180f - (kampasB + kampasC);
		distanceA = ((Mathf.Sin(kampasA * Mathf.PI/180) * distanceB))/(Mathf.Sin(kampasB * Mathf.PI/180));
		
		float sz = distanceA + variklisPos.y;
		lookAtTarget.localPosition = new Vector3(lookAtTarget.localPosition.x,sz,lookAtTarget.localPosition.z);
		kampasC *= kampoZenklas;
		transform.localEulerAngles = new Vector3(kampasC * lookAtAxis.x,kampasC * lookAtAxis.y,kampasC *lookAtAxis.z);
		// The result lies in 0..1 for `Ugnis`: more extension shrinks the flame from y 3 toward
		// 0.5.
		size = distanceA / sizeMax;
	}

	void Mover(){
		Vector3 motion = new Vector3(mover.position.x * moverAxis.x,mover.position.y * moverAxis.y,mover.position.z * moverAxis.z);
		// Axes where `moverAxis` is 1 follow `mover` and axes where it is 0 keep the start
		// position; e.g. (1,1,0) takes x and y from `mover` and z from the start.
		Vector3 start = new Vector3(StartPos.x *(1- moverAxis.x),StartPos.y *(1- moverAxis.y),StartPos.z *(1- moverAxis.z));
		transform.position = start + motion;
	}

}
