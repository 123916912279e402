/*
 * Each frame, casts a ray from the main camera at the first touch, or else the mouse, and records
 * the hit object's index in objektai. Click only prints.
 */
using UnityEngine;

public class selector : MonoBehaviour {
	public GameObject[] objektai;
	public int selected;
	void Start () {
	
	}
	
	void Update () {
		Select ();
	
	}

	void Select(){
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.touchCount > 0)
        {
            ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
        }


        if (Physics.Raycast(ray, out hit)){
			// An object not in the array leaves selected unchanged; if an object appears twice,
			// the last matching index wins.
			for (int i = 0; i < objektai.Length; i++) {
				if (hit.transform.gameObject == objektai [i]) {
					selected = i;
				}
			}

			if (inputC.click) {
				Click ();
			}
		}

	
	}

	void Click(){
		print ("veikia");

	}
}
