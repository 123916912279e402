/*
 * Keeps this object at a fixed offset from target, taken in Awake from the two starting positions.
 * Without a target the component disables itself.
 */
using UnityEngine;

public class UiFolow : MonoBehaviour {
    public Transform target;
    Vector3 defPosition;

    void Awake() {
        if (!target) {
            enabled = false;
            return;
        }
        defPosition = (transform.position - target.position);
        transform.position = target.position + defPosition;
    }

	void LateUpdate () {
        transform.position = target.position + defPosition;
	}
}
