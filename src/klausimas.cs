/*
 * Holds one question and two answers and shows them, in edit mode too. Every frame it copies them
 * into up to three Text fields and shows one of two objects according to Invert.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class klausimas : MonoBehaviour {

	public bool Invert;
	public string uzduotis;
	public string atsakymas1;
	public string atsakymas2;

    public Transform end;
    public Text[] tekstai = new Text[3];

    public GameObject[] objektai = new GameObject[2];



	// Use this for initialization
	void Start () {

		UpdateText();
		Side();
	}

	private void UpdateText() {
		// Stops at the first missing Text, so later fields are not filled.
		if (!tekstai[0]) return;
		tekstai[0].text = uzduotis;

		if (!tekstai[1]) return;
		tekstai[1].text = atsakymas1;

		if (!tekstai[2]) return;
		tekstai[2].text = atsakymas2;
	}

	private void Side() {
		if (!objektai[0] || !objektai[1]) return;

		// Invert true shows the second object and hides the first.
		if (Invert) {
			objektai[0].SetActive(false);
			objektai[1].SetActive(true);
		}

		else {
			objektai[0].SetActive(true);
			objektai[1].SetActive(false);
		}

	}

	// Update is called once per frame
	void Update() {
		UpdateText();
		Side();
	}
}
