/*
 * Each LateUpdate redraws efectas through the lines transforms once both have been assigned.
 */
using UnityEngine;

public class UiLineUpdate : MonoBehaviour {
    public Transform[] lines;
    public LineRenderer efectas;

	void LateUpdate () {
	    if (lines.Length>0 && efectas) {
            UiLineAnimator.UpdateLine(lines,efectas);
	    }
	}
}
