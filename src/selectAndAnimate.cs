/*
 * Makes mesh parts hoverable and clickable. A sender forwards its actions to a receiver that owns
 * the Animator, text, highlight color and marked part. A solo or all part is its own receiver, and
 * a receiver acts only through its senders. Each non-receiver raycasts every frame from the mouse
 * or first touch, and an inputC click calls PaspaustasObjektas on the hit part. Hover tints chosen
 * materials and drives an Animator bool. Clicks mark parts, toggle object buttons, show texts and
 * may load a level. Start must run before Update.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(MeshCollider))]
public class selectAndAnimate : MonoBehaviour {

	public enum Busenos{
		siuntejas,
		gavejas,
			solo,
			all
	}
	
	public Busenos busenos;
	/// <summary>
	/// 0 is sender, 1 is receiver and 2 is solo or all; Start sets it from the enum.
	/// </summary>
	private int busena;
	
	public GameObject gavejas;
	private selectAndAnimate gavejoScriptas;
	public int siuntejoNr;
	
	public GameObject pazymetas;
	public bool zymeti = true;
	
	///siuntejas
	private int spalvuKiekis;
	
	public GameObject animuotasObjektas;
	private Animator animator;
	public bool timer;
	/// <summary>
	/// True while no delayed off is pending. AnimacijaChange clears it and sets actionTime, and
	/// Update fires the off once that time passes.
	/// </summary>
	private bool OffTimer = true;
	public float waitTime = 2f;
	private float actionTime;
	
	public GameObject tekstoObjektas;
	private Text tekstas;
	public string[] tekstai;
	
	private bool peleJuda;

	//gavejas
	public bool changeColor = true;
	
	private bool arDef = true;
	
	public int colorNumber;
	public GameObject[] colorObjects;
	
	public int[] colorNumbers = new int[1];
	public Color selectColor = new Color(.996f, .860f , .363f , 0);
	
	private Color[] defColor;


	
	public bool costumAction;
	public bool objectButton;
	public string[] tekstasUI;
	public string[] veiksmaiButon = new string[]{"OffOn","OffOn2"};
	public bool animationOnOff;
	public bool animatioVeiksmas;
	public int[] animationInt;

  public bool selectAndGo;
  public int[] loadLevel;
	private GameObject selected;
	public static bool diselectGlobal;
	void Select () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		// While a finger is down, the first touch point replaces the mouse position.
		if(inputC.touchOn && Input.touchCount > 0){
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
		}

		RaycastHit hit;
		if (Physics.Raycast (ray, out hit)) {
       selected = hit.transform.gameObject;
			
			
		if (inputC.click) {
				if(!inputC.touchOn){
		        Click ();
				}
				if(inputC.touchOn && Input.touchCount > 0){
				  Click();
				}
		       // Every non-receiver casts the same ray, so the first one to see inputC.click
		       // handles it and clears it, and the hit part gets a single call.
		       inputC.click = false;
		     }
	   }
    }
	
	void Click(){
		// Hits on objects without selectAndAnimate are ignored.
		if(selected.GetComponent<selectAndAnimate>()) {selected.GetComponent<selectAndAnimate>().PaspaustasObjektas();}
	}
	
	void Awake () {
	}
	
	public void GuiAction (int skaicius)
	{
		if (tekstoObjektas) {
			tekstas.text = tekstasUI [skaicius];
		}
		if (zymeti && pazymetas) {
			selectAndAnimate pazymetasKodas = pazymetas.GetComponent<selectAndAnimate> ();
			pazymetasKodas.SpalvaDef ();
		}
	}
	void Start () {
		
		switch (busenos){
			case Busenos.siuntejas:
			busena = 0;
			// The sender copies the receiver's animated and text objects so its own hover checks
			// see them. If the receiver marks selection, the sender's own pazymetas points to
			// itself.
			gavejoScriptas = gavejas.GetComponent<selectAndAnimate>();
			if(gavejoScriptas.animuotasObjektas){animuotasObjektas = gavejoScriptas.animuotasObjektas;}
			if(gavejoScriptas.tekstoObjektas){tekstoObjektas = gavejoScriptas.tekstoObjektas;}
			if(gavejoScriptas.zymeti){pazymetas = gameObject;}
			break;
			
			case Busenos.gavejas:
			busena = 1;
			break;
			
			case Busenos.solo:
			busena = 2;
			break;
				
		case Busenos.all:
			busena = 2;
			break;
		}
		if(busena == 2) gavejoScriptas = this;
		
		if(tekstoObjektas){
			tekstas = tekstoObjektas.GetComponent<Text>();
		}
		
		if(changeColor && busena != 1){
	
			spalvuKiekis = colorNumbers.Length;
		
			defColor = new Color[spalvuKiekis];
			for (int i = 0; i < spalvuKiekis; i++) {
				
				// Saves each listed material's starting color for SpalvaDef; receivers skip this.
				defColor[i] = renderer.materials[colorNumbers[i]].color;}
		
		}
		
		if(animuotasObjektas  && busena != 0){
			animator = animuotasObjektas.GetComponent<Animator>();
		}

		peleJuda = inputC.peleJuda;
		
		
		// A receiver starts its Animator's first bool at animationOnOff and shows the first UI
		// text.
		if(animuotasObjektas && busena == 1) {animator.SetBool(veiksmaiButon [0],animationOnOff);}
		
		if(tekstasUI.Length != 0 && busena == 1){
			if(tekstoObjektas) {tekstas.text = tekstasUI[0];}}
	}
	
	GameObject objektasSpalvai (int skaicius)
	{
		GameObject objektas = gameObject;
		if(skaicius > colorNumber){
			skaicius -= colorNumber; 
		
		for(int i=0; i<colorObjects.Length; i++){
			if(skaicius < colorObjects[i].renderer.materials.Length) {
				objektas = colorObjects[i];} else {skaicius -= colorObjects[i].renderer.materials.Length;}
			}
		}
		return objektas;
	}
	
	void Update () {
		// A sender reads its receiver here; a solo or all part is its own receiver.
		if(busena != 1){
		  if(gavejoScriptas.zymeti){
			// While marking is on, the marked part keeps its tint; the other parts clear theirs
			// through ChangeColor.
			if(changeColor && gavejoScriptas.pazymetas != gameObject){
				ChangeColor();}
		  	} else if (changeColor) {
				ChangeColor();
			}
		Select ();
		}
		
		// Runs the delayed off that AnimacijaChange scheduled, once.
		if (!OffTimer && actionTime < Time.time)
		{
			AnimacijaOnOff(0);
			OffTimer = true;
		}
	}
	
	void Tekstas (int kurisTekstas)
	{
		if (tekstoObjektas) {
			tekstas.text = tekstai [kurisTekstas];
		}
	}
	
	void AnimacijaOnOff (int veiksmas)
	{
	if(animuotasObjektas){
		// veiksmas indexes veiksmaiButon, so 0 drives the first bool name, "OffOn" by default.
		animator.SetBool(veiksmaiButon[veiksmas], animationOnOff);
		}
	}
	
	void AnimacijaChange (int veiksmas)
	{
		// A sender passes its state to the receiver. It uses siuntejoNr as the index when the
		// receiver has costumAction, otherwise the given index.
		if (busena == 0) {
			if(gavejoScriptas.costumAction){
			gavejoScriptas.GavejoAnimacija (animationOnOff , siuntejoNr);
			} else{
			gavejoScriptas.GavejoAnimacija (animationOnOff , veiksmas);
			}
		} else{
		
			// On a receiver with timer, turning off waits waitTime. Turning on, or costumAction,
			// applies at once and cancels any pending off.
			if(timer && !animationOnOff && !costumAction) {
			actionTime = Time.time + waitTime;
			OffTimer = false;
			} else{
			OffTimer = true;
			AnimacijaOnOff(veiksmas);
			}

		}
	}
		
	void GavejoAnimacija (bool veiksmas, int veiksmai)
	{
		
			animationOnOff = veiksmas;
		// Receivers with animatioVeiksmas skip the bool; clicks drive them through
		// AnimationVeiksmas instead.
		if(!animatioVeiksmas){	
			AnimacijaChange(veiksmai);
		}
	}
	
	void ChangeColor () {
		if(peleJuda != inputC.peleJuda)
		{
			// Resets only on the change to inputC.peleJuda true, and only if the part is currently
			// tinted.
			if(inputC.peleJuda && !arDef){
				SpalvaDef(); 
			}
	
			peleJuda = inputC.peleJuda;
		}
	}
	
	void SpalvaDef () {
		for(int i=0;i<colorNumbers.Length; i++){
			renderer.materials[colorNumbers [i]].color = defColor [i];}
		arDef = true;
	}
	
	void SpalvaSelect () {
		for(int i=0;i<colorNumbers.Length; i++){
			if(busena == 0){
				// A sender uses its receiver's selectColor, so one setting colors all its senders.
				renderer.materials[colorNumbers [i]].color = gavejoScriptas.selectColor;
			}
			else{
				renderer.materials[colorNumbers [i]].color = selectColor;
			}
			
		}
		arDef = false;
	}
	
	void OnMouseEnter () {
		if(!inputC.touchOn){
			
		// Hover works only without touch, only while inputC.peleJuda is false, and never on a
		// receiver.
		if(changeColor && !inputC.peleJuda && busena != 1){
			SpalvaSelect();
		}
		
		if(animuotasObjektas && !inputC.peleJuda && busena != 1 && !gavejoScriptas.objectButton){
			animationOnOff = true;
	
			if(!animatioVeiksmas){	
				AnimacijaChange(0);
			}
			}
			// A solo part shows its first text; a sender shows the receiver's text at siuntejoNr.
			if(busena == 2){
			Tekstas(0);}
		else if(busena != 1 && !gavejoScriptas.objectButton){
			gavejoScriptas.Tekstas(siuntejoNr);}
			
		}
	}
	
	void OnMouseExit () {
		if(changeColor && busena != 1){
		// With marking on, leaving the marked part keeps its tint.
		if(gavejoScriptas.zymeti){
			if(gavejoScriptas.pazymetas != gameObject){
				
				SpalvaDef();
			}
		}
			
		else{
			SpalvaDef();
		}
		}

		if(animuotasObjektas && busena != 1 && !gavejoScriptas.objectButton){
			animationOnOff = false;
			if(!animatioVeiksmas){	
				AnimacijaChange(0);
			}
		}
		
		
	}


	public void AnimationVeiksmas(int numeris){

		print ("bando pakeisti veiksma");
		// animationInt maps a sender number to an action. Numbers past its end go to the Animator
		// as they are, so 3 with two entries sets 3.
		if (animationInt.Length > numeris){
			gavejoScriptas.animator.SetInteger("veiksmas", animationInt[numeris]);
		}else{
			gavejoScriptas.animuotasObjektas.GetComponent<Animator>().SetInteger("veiksmas", numeris);
		}
	}
	
	public void PaspaustasObjektas()
    {
		
		print("paspaustas");
		diselectGlobal = true;
		// A receiver has no receiver of its own: a click on it does nothing more.
		if(busena == 1) return;
		// spausti objekta.
	
		if(gavejoScriptas.animatioVeiksmas ){
			AnimationVeiksmas(siuntejoNr);}
		if(gavejoScriptas.zymeti){
			if(gavejoScriptas.pazymetas){
			selectAndAnimate pazymetasKodas = gavejoScriptas.pazymetas.GetComponent<selectAndAnimate>();
			// Restores the previously marked part, or re-tints it if it is this one, before this
			// part becomes the marked one.
			if(gavejoScriptas.pazymetas != gameObject){
				pazymetasKodas.SpalvaDef();
			} else {pazymetasKodas.SpalvaSelect();}
				
			}
			
			gavejoScriptas.pazymetas = gameObject;
		}
		
		if(gavejoScriptas.objectButton && !inputC.peleJuda) {
			
			// Object buttons toggle on click instead of following hover, and only while
			// inputC.peleJuda is false.
			animationOnOff = !animationOnOff;
		
			if(!animatioVeiksmas){
				AnimacijaChange(0);
			}
			
			if(busena == 2){
				Tekstas (0);
			} else {gavejoScriptas.Tekstas(siuntejoNr);}
			
			if(gavejoScriptas.selectAndGo){
				int lygisKuriKrovsim;
				if(busena == 0){
					lygisKuriKrovsim = gavejoScriptas.loadLevel[siuntejoNr];
				}else{	
					lygisKuriKrovsim = loadLevel[siuntejoNr];
				}
				// A loadLevel entry of 0 means no load.
				if(lygisKuriKrovsim != 0){
					dontDestroy.LoadLevel(lygisKuriKrovsim);}
			}
		}
	}
}
