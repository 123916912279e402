/*
 * Keeps the mute flag, original volume and playback time in static fields, so an instance created
 * after a level load resumes at the stored time. The first instance's play value sets the initial
 * flag; true means muted. Muting only sets volume to zero.
 */
using UnityEngine;

public class musicScript : MonoBehaviour 
{
	public static bool installed = false;
	public static bool defMuzika;
	public static float defVolume;
	public static float musicTime;
	public GameObject knopke;
	private Animator botton;

	public bool play;
	public string funkcija = "OffOn";

	// Use this for initialization
	void Awake () 
	{
		if(!installed)
		{
			defMuzika = play;
			defVolume = gameObject.audio.volume;
			installed = true;
		}

		if(defMuzika)
			gameObject.audio.volume = 0;
	}

	void Start () 
	{
		// When muted here, playback is not started, so a later OffOnMusic only raises the volume.
		if(!defMuzika)
		{
			audio.time = musicTime;
			audio.Play ();
		}

		if (knopke) {
			botton = knopke.GetComponent<Animator> ();		
		}

		setup ();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		musicTime = audio.time;
	}

	void setup()
	{
		if(!defMuzika)
			On ();
		else
			Off();

		if (knopke) {
			botton.SetBool("OffOn", !defMuzika);
		}
	}

	void On()
	{
		gameObject.audio.volume = defVolume;
	}

	void Off()
	{
		gameObject.audio.volume = 0;
	}

	public void OffOnMusic()
	{
		defMuzika = !defMuzika;
		setup ();
	}



}
