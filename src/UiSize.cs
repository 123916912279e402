/*
 * Scales a canvas down so a vertical menu of buttons fits the screen height. Start gathers the
 * child buttonName objects, finds the CanvasScaler and estimates the menu height ilgis, then calls
 * UpdateRes. Update calls it again whenever the screen height changes.
 */
using UnityEngine;

public class UiSize : MonoBehaviour {
	public UnityEngine.UI.CanvasScaler canvasSize;
	public GameObject[] objektai;
	public float ilgis;
	public float  spacing = 70f;
	private float LastScreenHeight;// kad nebutu daug skaicavimu

	void Start () {

		//rasyt pats uzpildyti nereik
		if (objektai.Length == 0)
			Objektai ();

		if (!canvasSize)
			canvasSize = gameObject.GetComponent<UnityEngine.UI.CanvasScaler> ();
		// A nonzero inspector value is kept; otherwise the computed value is at least 20, so the
		// later division never divides by zero.
		if (ilgis == 0)
			Ilgis ();
		UpdateRes ();

	
	}

	void Objektai(){
		buttonName[] mygtukai = gameObject.GetComponentsInChildren<buttonName> ();
		objektai = new GameObject[mygtukai.Length];
		for (int i = 0; i < mygtukai.Length; i++) {
			objektai [i] = mygtukai [i].gameObject;
		}

	}

	void Update () {
		if (LastScreenHeight != Screen.height) {
			UpdateRes ();
		}
	}

	void Ilgis(){
		// With 5 buttons and spacing 70 this gives 370; the spacing of the first child
		// VerticalLayoutGroup replaces the default.
		ilgis = objektai.Length * spacing + 20;
		UnityEngine.UI.VerticalLayoutGroup[] vert = gameObject.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup> ();

		if (vert.Length > 0) {
			spacing = vert [0].spacing;
			ilgis = objektai.Length * spacing + 20;
		}



	}

	public void UpdateRes(){
		float skale = Screen.height / ilgis ;
		LastScreenHeight = Screen.height;
		// Shrinks only a menu taller than the screen: ilgis 740 at height 370 gives scale 0.5, and
		// any shorter menu keeps scale 1.
		if (ilgis > Screen.height) {
			canvasSize.scaleFactor = skale;
		} else {
			canvasSize.scaleFactor = 1;
		}
		Debug.Log ("atnaujino rezoliucija: " + skale +", meniu ilgis "+ilgis+", ekrano rezoliucija "+Screen.height);
	}
}
