/*
 * Steps through an array of dialogue clips on this object's AudioSource, and mutes by setting
 * volume to zero while keeping the volume read at Start. NextAudio advances the index, wrapping it
 * to 0. It optionally passes the new index to a selectAndAnimate on gavejas, then AudioKlipas
 * restarts playback with that clip and sends the index to an Animator. OffOnMusic flips mute and
 * copies the new state onto a button Animator bool.
 */
using UnityEngine;

public class AuodioScenes : MonoBehaviour {

	public bool displayOnUi;
	public GameObject gavejas;
	private selectAndAnimate gavejoScriptas;

	public bool mute = false;
	public int veiksmas = 0;
	public AudioClip[] dialogai;
	private float defVolume;
	public GameObject animations;
	private Animator animAnim;
	public string funkcijaAnim = "veiksmas";

	public GameObject knopke;
	private Animator botton;
	
	public string funkcija = "OffOn";
	
	// Use this for initialization
	void Start () {
		if (displayOnUi) 
		{
			if(gavejas)
				gavejoScriptas = gavejas.GetComponent<selectAndAnimate>();
		}
		// On restores this value when unmuting, so any volume set elsewhere after Start is
		// replaced by it.
		defVolume = gameObject.audio.volume;
		if (animations) {
			animAnim = animations.GetComponent<Animator> ();	
		}

		if (knopke) 
		{
			botton = knopke.GetComponent<Animator> ();		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OffOnMusic()
	{
		mute = !mute;
		setup ();
	}

	void setup()
	{
		if(!mute)
			On ();
		else
			Off();

		if (knopke) 
		{
			botton.SetBool(funkcija, !mute);
		}
	}
	
	public void NextAudio()
	{	
		Debug.Log ("atejo");
		veiksmas ++;
		// With 3 clips, index 2 advances to 3, which is greater than 2, so it wraps to 0.
		if (veiksmas > dialogai.Length -1) 
		{
			veiksmas = 0;
		}
		if (displayOnUi)
		{
			if(gavejas)
				gavejoScriptas.GuiAction(veiksmas);
		}

		AudioKlipas ();
	}

	public void AudioKlipas()
	{
		audio.Stop ();
		audio.clip = dialogai [veiksmas];
		if (animations) {
			animAnim.SetInteger(funkcijaAnim, veiksmas);		
		}
		audio.Play ();
	}

	void On()
	{
		gameObject.audio.volume = defVolume;
	}
	
	void Off()
	{
		gameObject.audio.volume = 0;
	}
}
