/*
 * Every late frame, including in edit mode while aktivus is set, copies each target's position
 * into the matching LineRenderer point. The position is taken relative to this object, or as the
 * raw local position. When a text object is linked, the last target is first moved to the world
 * point under that text.
 */
using UnityEngine;
[ExecuteInEditMode]
public class LineAnimation : MonoBehaviour {
	
	public bool aktivus;
	public bool localPosition;
	public GameObject[] target;
	public GameObject tekstas;
	public LineRenderer lineRenderer; 
	// Use this for initialization
	void Start () {
		lineRenderer = GetComponent<LineRenderer>();
	}
	
	void LateUpdate () {
		if(aktivus && tekstas){
			PabaigosTaskoVieta();}
		if(aktivus){
		Judinti();}
	}
	
	void Judinti(){
		for (int i = 0; i < target.Length; i++){
		// Point i must already exist in the LineRenderer, so it needs at least as many points as
		// there are targets.
		Vector3 targetPosition = target[i].transform.position - transform.position;
			if(localPosition){
				targetPosition = target[i].transform.localPosition;
			}
			
		lineRenderer.SetPosition(i, targetPosition);
		}
	}
	
	void PabaigosTaskoVieta() {
			// The text's position is read as screen pixels; z 10 puts the world point 10 units in
			// front of the main camera.
			target[target.Length-1].transform.position = Camera.main.ScreenToWorldPoint(new Vector3(tekstas.transform.position.x,tekstas.transform.position.y,10));
	}
}
