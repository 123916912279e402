/*
 * Empty marker component; UiLineAnimator treats each child carrying it as one line vertex.
 */
using UnityEngine;

public class UiLinija : MonoBehaviour {
    
	void Start () {
	}
}
