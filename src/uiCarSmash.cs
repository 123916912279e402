/*
 * Turns a 0–1 speed value into reaction and braking distances by interpolating between entries of
 * two limit tables. It also turns a 0–1 distance value into a metre reading and a z position for
 * kubai. Results are rounded to 0.1, formatted and written to every Text in the matching arrays.
 * The metre distances also go to uiCarAnimator to redraw its line. OffOnAnim starts the car
 * animation and replaces the children of kubai with one new prefab copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiCarSmash : MonoBehaviour
{

	public uiCarAnimator masina;

	public float[] stabdymoLimitai;
	public float[] reakcijosLimitai;

	public string speed;
	public string dist;
	public string reakcija;
	public string stabdymas;
	public string visas;

	private Vector2 atstumai;

	public Button[] knopkes;
	public Transform kubai;
	public GameObject prefab;

	public Vector2 minMaxatstumas = new Vector2(10,230);
	public Vector2 minMaxGreitis = new Vector2(20,180);
	public Vector2 minMaxKubas = new Vector2 (6,62);
	public Vector2 mmRakcija = new Vector2 (5,52);
	public Vector2 mmStabdymas = new Vector2 (3, 166);


	private float greitis;
	private float stabdymoAtstumas;
	private float reakcijosAtstumas;

	public float stabdymoAtstumasMetrais;
	public float reakcijosAtstumasMetrais;

	public float masinosGreitis;

	public Text[] txtGreitis;
	public Text[] txtAtstumas;
	public Text[] txtVisas;
	public Text[] txtReakcija;
	public Text[] txtStabdymas;

	private float reakcijosLaikas;
	private float stabdymoLaikas;

	private float stabdisStep;


	void StabdymoAtstumas(float g)
	{
		// With 6 limits, stabdisStep is 0.25. For g = 0.6, a = 2, the remainder is 0.1 and b =
		// 0.4, so the result lies 40% of the way from entry 2 to entry 3. At g = 1, a = 4, and a +
		// 1 = 5 is the last index.
		int a = (int)(g / stabdisStep);
		float b = Mathf.InverseLerp(0, stabdisStep, Mathf.Repeat(g,stabdisStep));
		stabdymoAtstumasMetrais = Mathf.Lerp(stabdymoLimitai[a],stabdymoLimitai[a+1], b);
		// Normalised against mmStabdymas with clamping; suapvalinti maps it back, so the shown
		// metres are rounded to 0.1 and kept inside that range.
		stabdymoAtstumas = Mathf.InverseLerp (mmStabdymas.x, mmStabdymas.y, stabdymoAtstumasMetrais);
	}

	void ReakcijosAtstumas(float g)
	{
		// The step comes from the braking table, so reakcijosLimitai needs at least as many
		// entries as stabdymoLimitai.
		int a = (int)(g / stabdisStep);
		float b = Mathf.InverseLerp(0, stabdisStep, Mathf.Repeat(g,stabdisStep));
		reakcijosAtstumasMetrais = Mathf.Lerp(reakcijosLimitai[a],reakcijosLimitai[a+1], b);
		reakcijosAtstumas = Mathf.InverseLerp (mmRakcija.x, mmRakcija.y, reakcijosAtstumasMetrais);
	}

	public void SetGreitis( float g)
	{
		greitis = g;
		// Example: with range 20–180, g = 0.5 gives 100 × 10 = 1000, which is rounded and divided
		// back to 100 km/h.
		g = Mathf.Lerp (minMaxGreitis.x, minMaxGreitis.y, g) *10;
		g = Mathf.Round(g)/ 10;

		masinosGreitis = g;
		speed = masinosGreitis + " km/h";

		ReakcijosAtstumas (greitis);
		reakcijosLaikas = suapvalinti (reakcijosAtstumas, mmRakcija.x, mmRakcija.y);
		StabdymoAtstumas (greitis);
		stabdymoLaikas = suapvalinti (stabdymoAtstumas, mmStabdymas.x, mmStabdymas.y);

		reakcija = reakcijosLaikas + " m";
		stabdymas = stabdymoLaikas + " m";
		// Adds the two rounded values and rounds the sum to 0.1, so the shown total matches the two
		// shown parts.
		visas = Mathf.Round((reakcijosLaikas + stabdymoLaikas) * 10) / 10 + " m";

		UpdateTxt ();
	}

	float suapvalinti(float r, float min, float max)
	{
		r = Mathf.Lerp(min, max, r) *10;
		r = Mathf.Round(r)/ 10;
		return r;
	}

	float visasAtstumas(float r)
	{
		r = Mathf.Lerp(mmRakcija.x, mmRakcija.y, r) + Mathf.Lerp(mmStabdymas.x, mmStabdymas.y, r)*10;
		r = Mathf.Round(r)/ 10;
		return r;
	}

	public void SetAtstumas(float a)
	{
		if (kubai) 
		{
			// The cube offset and the label share one input, so by default kubai moves along z
			// from 6 to 62 while the label reads 10 to 230 m.
			float k = Mathf.Lerp(minMaxKubas.x, minMaxKubas.y, a);
			kubai.position = new Vector3 (0, 0, k);
		}
		a = Mathf.Lerp (minMaxatstumas.x, minMaxatstumas.y, a) *10;
		a = Mathf.Round(a)/ 10;

		dist = a + " m";
		UpdateTxt ();
	}

	// Use this for initialization
	void Start () {
	
		if(knopkes.Length == 0)
		{
			knopkes = GetComponentsInChildren<Button>();
		}

		// Set before the first SetGreitis call below, because the distance lookups divide by it.
		stabdisStep = 1f / (stabdymoLimitai.Length - 2);

		if (!masina)
				masina = this.gameObject.GetComponent<uiCarAnimator> ();
		// Fills every Text with the values for 0 before any slider input.
		SetGreitis (0);
		SetAtstumas (0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OffOnAnim()
	{
		if (!masina)
			return;
		
		masina.Animate (reakcijosAtstumasMetrais, stabdymoAtstumasMetrais, masinosGreitis);
		Kubai ();
	}

	void UpdateAnim()
	{
		// Called on every text refresh; as in OffOnAnim, there may be no masina.
		if (!masina)
			return;
		masina.updateLine (reakcijosAtstumasMetrais, stabdymoAtstumasMetrais);
	}

	void UpdateTxt()
	{
		foreach(Text t in txtGreitis)
		{
			t.text = speed;
		}
		
		foreach(Text t in txtAtstumas)
		{
			t.text = dist;
		}
		
		foreach(Text t in txtReakcija)
		{
			t.text = reakcija;
		}
		
		foreach(Text t in txtStabdymas)
		{
			t.text = stabdymas;
		}
		
		foreach(Text t in txtVisas)
		{
			t.text = visas;
		}

		UpdateAnim ();
	}

	void Kubai()
	{
		if (!prefab)
						return;

		// Destroy takes effect at the end of the frame, so the old children sit beside the new
		// copy until then.
		foreach (Transform child in kubai) 
		{
			Destroy (child.gameObject);
		}

		GameObject target = Instantiate(prefab, kubai.position, kubai.rotation) as GameObject;
		target.transform.parent = kubai.transform;
	}
}
