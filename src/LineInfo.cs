using UnityEngine;
using UnityEngine.UI;
[ExecuteInEditMode]
public class LineInfo : MonoBehaviour {

	public bool update;
	public GameObject[] linijos;
	public GameObject[] tekstai;
	public string[] informacija;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (update)
		{
			update = false;
			Atnaujinti();
		}
	
	}

	// atnaujina teksto gameobjektu uzrasus pagal viena masyva
	void Atnaujinti(){
		int maza = Mathf.Min(this.informacija.Length, tekstai.Length);
		for (int i = 0; i < maza; i++)
		{
			// Up to the first four characters name the objects, e.g. "Engine" gives text_1_Engi.
			string trumpas = informacija[i].Substring(0, Mathf.Min(4, informacija[i].Length));
			tekstai[i].GetComponent<Text>().text = informacija[i];
			tekstai[i].name = "text_" + (i + 1) + "_" + trumpas;
			linijos[i].name = "linija_" + (i + 1) + "_" + trumpas;
		}
	}

}
