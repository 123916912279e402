/*
 * Drives one map region as a bar whose height and colour follow `value[Mapper.veikti]`, the entry
 * for the layer chosen in `Mapper`. Hovering highlights the region and fills `Mapper`'s static
 * title and description fields. Clicking a highlighted region loads `zaidimoLygis`. `Update`
 * disables the collider for empty regions and resets the look when the layer changes or a drag
 * starts.
 */
using UnityEngine;

[RequireComponent (typeof (MeshCollider))]
public class map : MonoBehaviour {
	
	public bool selected;
	private int veikti;
	public static bool atnaujinti = false;
	public string pavadinimas;
	public string[] aprasymas;
	public string[] aprasymasAntra;
	public bool peleJuda;
	public int zaidimoLygis;
	public Color selectColor = new Color(0.996f, 0.86f, 0.363f, 0f);
	public float animationSize = 1.5f;
	/// <summary>
	/// Colours of the `colorNumbers` materials as captured in `Start`, restored after a highlight.
	/// </summary>
	private Color[] defColor;
	public int[] colorNumbers = new int[1];
	public float[] value = new float [4];
	public bool select= true;
	/// <summary>
	/// False while the region is highlighted.
	/// </summary>
	private bool arDef = true;
	// Use this for initialization
	void Start () {
		peleJuda = inputC.peleJuda;
		defColor = new Color[colorNumbers.Length];
		if(value[Mapper.veikti] > 0) SpalvaDef();
		// Description arrays grow to match value, keeping what they hold, so they can be indexed by
		// Mapper.veikti without overflow.
		if(aprasymas.Length < value.Length)System.Array.Resize(ref aprasymas, value.Length);
		if(aprasymasAntra.Length < value.Length)System.Array.Resize(ref aprasymasAntra, value.Length);
		if(select)
		{
			for(int num = 0; num < colorNumbers.Length; num++)
			{
				defColor[num] = renderer.materials[colorNumbers[num]].color;
			}
		}
	}
	
	Color MapColor(){
		// `Color.Lerp` clamps `t` to 0..1, so a value of 0.5 gives a colour halfway from
		// `colorDef` to the layer colour.
		Color color = Color.Lerp(Mapper.colorDef, Mapper.colors[Mapper.veikti], value[Mapper.veikti]);
		return color;
	}
	
	// Update is called once per frame
	void Update () {
		if(value[Mapper.veikti] > 0){
			// Regions at zero or below lose their collider, so they get no mouse events, and are
			// painted `colorDef`.
			gameObject.collider.enabled = true;
			if(peleJuda != inputC.peleJuda)
				{
					// A drag starting while the region is highlighted drops the highlight.
					if(inputC.peleJuda && !arDef) SpalvaDef();
					peleJuda = inputC.peleJuda;
				}
		}
		else {
					gameObject.collider.enabled = false;
					if(renderer.materials[0].color != Mapper.colorDef)
					{
						renderer.materials[0].color = Mapper.colorDef;
					}
		}
		// A layer change resets every region once to its new height and colour.
		if(Mapper.veikti != veikti)
		{
			veikti = Mapper.veikti;
			SpalvaDef();
			atnaujinti = false;
		}
	}
	
	void MeniuOn(){
		Mapper.valstybesPavadinimas = pavadinimas;
		Mapper.valstybesAprasymas = aprasymas[Mapper.veikti];
		Mapper.valstybesAprasymas2 = aprasymasAntra[Mapper.veikti];
		// Height while selected becomes `2*value + 2*animationSize`.
		transform.localScale += new Vector3(0, animationSize,0);
		Mapper.On = true;
		Mapper.updaterText = true;
		selected = true;
	}
	
	void MeniuOff(){
		// Height is twice the value plus animationSize, as SpalvaDef leaves it, e.g. value 0.5
		// gives y scale 1 + animationSize.
		transform.localScale = new Vector3(1, 1 * value[Mapper.veikti] * 2 + animationSize, 1);
		Mapper.updaterText = true;
		Mapper.On = false;
		selected = false;
	}
	
	void SpalvaDef(){
		// Example: a value of 0.5 gives y scale 1, plus `animationSize` 1.5, for 2.5.
		transform.localScale = new Vector3(1, 1 * value[Mapper.veikti] * 2, 1);
		transform.localScale += new Vector3(0, animationSize,0);
		if(selected) MeniuOff();
		// After a highlight, the materials of colorNumbers get back the colours kept in Start.
		if(!arDef)
		{
			for(int num = 0; num < colorNumbers.Length; num++)
			{
				renderer.materials[colorNumbers[num]].color = defColor[num];
			}
		}
		renderer.materials[0].color = MapColor();
		arDef= true;
	}

	void SpalvaSelect(){
		if(value[Mapper.veikti] > 0)MeniuOn();
		for(int num = 0; num < colorNumbers.Length; num++)
		{
			renderer.materials[colorNumbers[num]].color = selectColor;
		}
		arDef = false;
	}

	/*
	 * Mouse Listeners
	 */ 
	
	void OnMouseEnter()
	{
		if(select && !inputC.peleJuda)
			SpalvaSelect();
	}
	
	void OnMouseExit()
	{
		if(select)
			SpalvaDef();
	}
	
	void OnMouseUpAsButton()
	{
		// Loads the level only while highlighted and only when a level above zero is set.
		if(zaidimoLygis > 0 && !arDef)
		{
			Application.LoadLevel(zaidimoLygis);
		}
	}
}
