/*
 * While any touch is active, raycasts from the main camera at Input.mousePosition and stores the
 * hit object. When inputC.click is set, it calls PaspaustasObjektas on that object's
 * selectAndAnimate.
 */
using UnityEngine;

public class selectTool : MonoBehaviour {
	public GameObject selected;

	void Start () {
	
	}
	
	void Update () {
		if (Input.touchCount > 0) {
            Select ();
		}
	}

	void Select(){
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit)){
            // A miss leaves the previous selection in place.
            selected = hit.transform.gameObject;
            if (inputC.click)
            {
                Click();
            }
        }
    }

	void Click(){

		if (selected.GetComponent<selectAndAnimate> ()) {
			selected.GetComponent<selectAndAnimate> ().PaspaustasObjektas ();
		}

	}
}
