/*
 * On Start, shows or hides each object in mobile according to the static UiControl.mobile.
 */
using UnityEngine;

public class mobileOffOn : MonoBehaviour {

    public GameObject[] mobile;

	// Use this for initialization
	void Start () {
		foreach(GameObject go in mobile) {
            go.SetActive(UiControl.mobile);
        }
	}
}
