/*
 * Acts as an inspector button. Ticking generate makes the next Update, in edit mode too, clone the
 * line prefab and a text prefab, parent both and link them. Generate links a 2D text as the line's
 * tekstas, so LineAnimation drags the line's last point after it. Generate3d instead puts the 3D
 * text clone into the line's last target slot. Both finish in InfoUpdate, which appends the line
 * and the text to this object's LineInfo arrays.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(LineInfo))]
public class LineCreeator : MonoBehaviour {
	
	public bool generate;
	public bool erdveje;
	public Vector3 linijaPos;
	public GameObject linija;
	
	public GameObject tekstas;
	public GameObject tekstas3D;
		
	public Transform linijos;
	public Transform canvas;
	public Transform canvas3D;

	public Vector3 textPos = new Vector3(0,200,0);

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (generate)
		{
			// Cleared before generating, so one tick makes exactly one line and text pair.
			generate = false;
			if(!erdveje){
				Generate();
			}else{
				Generate3d();
			}
		}
	}
	
	void Generate3d(){
	
		GameObject linijaClone = Instantiate(linija, linijaPos, transform.rotation) as GameObject;
		linijaClone.transform.parent = linijos;
	
		
		
		// Index of the last target slot; the prefab's LineAnimation needs at least one target.
		int taskai = linijaClone.GetComponent<LineAnimation>().target.Length - 1;
		
		
		
		GameObject textClone = Instantiate(tekstas3D, textPos, transform.rotation) as GameObject;
		
		textClone.transform.parent = canvas3D;
		
		textClone.transform.eulerAngles = new Vector3(180,0,0);
		
		linijaClone.GetComponent<LineAnimation>().target[taskai]= textClone;
	
	
	
		// The child named Text, not the clone root, is what LineInfo stores and relabels. A clone
		// without that child fails here.
		Transform perdavimas3D = textClone.transform.FindChild("Text");
		
		GameObject textClone3d = perdavimas3D.gameObject;
		
		InfoUpdate(linijaClone, textClone3d);
	}
	
	/// <summary>
	/// LineInfo.Atnaujinti pairs tekstai[i] with linijos[i], so both arrays stay aligned only if
	/// they start out the same length.
	/// </summary>
	void InfoUpdate (GameObject linjaClone, GameObject textClone){
		GameObject[] tekstuMasyvas = GetComponent<LineInfo>().tekstai;
		GameObject[] linijuMasyvas = GetComponent<LineInfo>().linijos;

		// Each array grows by one at its own end, so linijos may be longer than tekstai.
		int ilgis = tekstuMasyvas.Length + 1;
		GameObject[] laikinasTekstuMasyvas = new GameObject[ilgis];
		GameObject[] laikinasLinijuMasyvas = new GameObject[linijuMasyvas.Length + 1];
		
		for (int i = 0 ; i < tekstuMasyvas.Length; i++) 
		{
			laikinasTekstuMasyvas [ i ] = tekstuMasyvas [ i ];
		}
		System.Array.Copy(linijuMasyvas, laikinasLinijuMasyvas, linijuMasyvas.Length);
		
		laikinasTekstuMasyvas [tekstuMasyvas.Length] = textClone;
		laikinasLinijuMasyvas [linijuMasyvas.Length] = linjaClone;
		
		GetComponent<LineInfo>().tekstai = laikinasTekstuMasyvas;
		GetComponent<LineInfo>().linijos = laikinasLinijuMasyvas;
	}
	
	void Generate(){
	
		GameObject linijaClone = Instantiate(linija, linijaPos, transform.rotation) as GameObject;
		GameObject textClone = Instantiate(tekstas, textPos, transform.rotation) as GameObject;
		
		linijaClone.transform.parent = linijos;
		
		textClone.transform.parent = canvas;
		// Set again after parenting so that textPos applies in canvas space, not in world space as
		// it did in Instantiate.
		textClone.transform.localPosition = textPos;
	
		
		
		linijaClone.GetComponent<LineAnimation>().tekstas = textClone;
		InfoUpdate(linijaClone, textClone);
	}
	
	
	
	
}
