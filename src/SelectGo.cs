/*
 * Tints the listed material slots with selectColor while the mouse hovers, and restores the
 * colours saved at Start when it leaves. A click loads level zaidimoLygis while the tint is on.
 * Update also restores the colours when inputC.peleJuda turns true.
 */
using UnityEngine;

public class SelectGo : MonoBehaviour 
{
	public bool peleJuda;

	public int zaidimoLygis;
	public int[] colorNumbers = new int[1];

	public bool select = true;
	public Color selectColor = new Color(0.996f, 0.86f, 0.363f, 0f);


	private Color[] defColor;
	private bool arDef = true;

	// Use this for initialization
	void Start () 
	{
		peleJuda = inputC.peleJuda;
		defColor = new Color[colorNumbers.Length];
		if (select) 
		{
			for(int i=0;i<colorNumbers.Length;i++)
			{
				defColor[i] = renderer.materials [colorNumbers [i]].color;
			}
		}

	}

	void Update () 
	{
		if (peleJuda != inputC.peleJuda) 
		{
			if(inputC.peleJuda && !arDef)
			{
				SpalvaDef();
			}
			peleJuda = inputC.peleJuda;
		}
	}

	void SpalvaDef()
	{

		for(int i=0;i<colorNumbers.Length;i++)
		{
			renderer.materials [colorNumbers [i]].color = defColor[i];
		}
		arDef = true;
	}
	void SpalvaSelect()
	{
		for(int i=0;i<colorNumbers.Length;i++)
		{
			renderer.materials [colorNumbers [i]].color = selectColor;
		}
		arDef = false;
	}

	void OnMouseEnter()
	{
		if (select && !inputC.peleJuda) {
						SpalvaSelect ();
				}
	}

	void OnMouseExit()
	{
		if(select)
		SpalvaDef ();
	}

	void OnMouseUpAsButton()
	{
		// arDef is false only while the hover tint is on, so a click loads the level only when the
		// object is highlighted and zaidimoLygis is positive.
		if(zaidimoLygis>0 && !arDef)
			dontDestroy.LoadLevel(zaidimoLygis);
	}
}
