/*
 * Every frame while dontDestroy.changeColor is set, paints the shared dontDestroy.spalva onto this
 * renderer's materials at the indices listed in spalvosNr.
 */
using UnityEngine;

public class MasinosSpalva : MonoBehaviour {

		public int[] spalvosNr = new int[1];

		public Color spalva = new Color(0.632f,0.632f,0.632f,1.0f);

	// Use this for initialization
	void Start () {
	
	}

	void ChangeColor () {
		spalva = dontDestroy.spalva;
		
	for(int i=0;i<spalvosNr.Length; i++){
				renderer.materials[spalvosNr [i]].color = spalva;
				}
		}
	
	void Update () {
		if(dontDestroy.changeColor){
			ChangeColor();}
	}
	

}
