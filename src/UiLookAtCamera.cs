/*
 * Start gives each child the base rotation (0, 180, 180) plus offset. Update then turns this
 * object toward the main camera, using down as the up vector.
 */
using UnityEngine;

public class UiLookAtCamera : MonoBehaviour {
    public Vector3 offset = new Vector3(0, 0, 0);


	void Start () {
        foreach (Transform child in transform)
        {
            child.eulerAngles = new Vector3(0 + offset.x, 180 + offset.y, 180 + offset.z);
        }
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(Camera.main.transform.position, Vector3.down);
	}
}
