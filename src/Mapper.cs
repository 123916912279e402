/*
 * Awake copies inspector values into static fields that any script can read or set, and UI state
 * flows back in through those statics. Each frame, Update copies the static description strings
 * into the Text components. When updaterText is set, Update opens the menu if On is true, or
 * starts a close timer otherwise. The timer closes the menu waitTime seconds after MeniuOff,
 * unless MeniuOn runs first and cancels it. ButtonPaspausta sends a chosen action number to this
 * object's Animator and to the menu button's Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mapper : MonoBehaviour 
{
	public static int veikti;
	private int veiktiOld;
	public static int mapNumber;
	public int zemelapiuSkaicius;
	public static Color[] colors;
	public Color[] spalvos;
	public static Color colorDef;
	public Color spalva;
	public static bool On;
	public static bool updaterText;

	public float waitTime = 2;

	public GameObject meniu;
	public GameObject meniuButton;
	private float startTime;
	private bool OffTimer = false;
	private bool textSwitch;
	private Animator meniuAnimator;
	private Animator meniuButAnimator;
	public GameObject valstybesTekstas;
	private Text valstybe;
	public static string valstybesPavadinimas;
	public GameObject aprasymoTekstas;
	private Text aprasymas;
	public static string valstybesAprasymas;

	public GameObject aprasymoTekstas2;
	private Text aprasymas2;
	public static string valstybesAprasymas2;

	public bool[] anim;
	public string veiksmoPavadinimas = "Veiksmas";
	public string[] boolName;
	private Animator animator;

	void Awake () 
	{
		// Start resets it again, so the action number is 0 after each scene load even though a
		// static field keeps its value across level loads.
		veikti = 0;
		mapNumber = zemelapiuSkaicius;
		colors = spalvos;
		colorDef = spalva;
	}
	// Use this for initialization
	void Start () 
	{
		if (valstybesTekstas) {
						valstybe = valstybesTekstas.GetComponent<Text> ();		
				}
		if (aprasymoTekstas) {
			aprasymas = aprasymoTekstas.GetComponent<Text> ();		
		}
		if (aprasymoTekstas2) {
			aprasymas2 = aprasymoTekstas2.GetComponent<Text> ();		
		}
		if (meniu) {
			meniuAnimator = meniu.GetComponent<Animator> ();		
		}
		if (meniuButton) {
			meniuButAnimator = meniuButton.GetComponent<Animator> ();		
		}
		animator = GetComponent<Animator> ();		
		veikti = 0;
	}

	void updateMeniu()
	{
		// Example: with waitTime 2 and MeniuOff at 10 s, the menu's OffOn bool turns false on the
		// first frame after 12 s.
		if (Time.time - startTime > waitTime) {
			OffTimer = false;
			textSwitch = false;
			meniuAnimator.SetBool ("OffOn", textSwitch);
		}
	}

	void MeniuOn()
	{
		OffTimer = false;
		textSwitch = true;
		if (meniu) {
			meniuAnimator.SetBool ("OffOn", textSwitch);
				
				}
		if(meniu)
			meniuAnimator.SetInteger (veiksmoPavadinimas, veikti);
	}

	void MeniuOff()
	{
		startTime = Time.time;
		OffTimer = true;
	}

	void MapUpdate()
	{
		// Cleared first so that each request is handled once, not on every frame.
		updaterText = false;
		if (On) {
			MeniuOn ();			
				}
		if (!On) {
			MeniuOff ();
				}
	}

	// Update is called once per frame
	void Update () 
	{
		if (veikti != veiktiOld) {
			veiktiOld = veikti;
				}
		if (updaterText) {
			MapUpdate ();
				}
		if (meniu) {
			if (OffTimer) {
				updateMeniu();	
					}
				}

		ZemelapioTekstas ();
	}

	void ZemelapioTekstas()
	{
		if (valstybesTekstas) {
						// The statics are copied every frame, so code that changes the displayed
						// text only has to assign the static string.
						valstybe.text = valstybesPavadinimas;		
				}
		if (aprasymoTekstas) {
			aprasymas.text = valstybesAprasymas;		
		}
		if (aprasymoTekstas2) {
			aprasymas2.text = valstybesAprasymas2;		
		}
	}

	public void ButtonPaspausta(int veiksmas)
	{
		veikti = veiksmas;
		animator.SetInteger(veiksmoPavadinimas, veikti);
		if (meniuButton) {
			meniuButAnimator.SetInteger(veiksmoPavadinimas, veikti);		
		}
	}

	public void LoadLevel(int lygis)
	{
		Application.LoadLevel (lygis);
	}
}
