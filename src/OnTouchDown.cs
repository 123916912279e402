/*
 * For each new touch, casts a physics ray from the main camera and remembers the object it hits.
 * When inputC.click is set while an object is held, it clears the click and calls
 * PaspaustasObjektas on that object's selectAndAnimate.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour {

	public GameObject pazymetasObjektas;

	private bool selected = false;

	void Update () 
	{
		RaycastHit hit = new RaycastHit();
	
		for(int i = 0; i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase.Equals(TouchPhase.Began))
			{
				// Construct a ray from the current touch coordinates
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit))
				{
					pazymetasObjektas = hit.transform.gameObject;
					selected = true;
							}else{
					// A new touch that hits nothing drops the earlier pick, so a following click
					// is ignored.
					selected = false;
								}
						}

				}
		if (inputC.click) {
			if(selected)
			{
			inputC.click = false;
				selected = false;
				// A hit object without selectAndAnimate takes no click.
				selectAndAnimate valdom = pazymetasObjektas.GetComponent<selectAndAnimate>();
				if (valdom) valdom.PaspaustasObjektas();
			}
		}
	}
}
