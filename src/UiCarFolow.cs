using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UiCarFolow : MonoBehaviour {

    public Transform target;

	// Update is called once per frame
	void Update () {
        if (!target) return;
        transform.position = target.position;
	}
}
