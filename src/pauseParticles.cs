/*
 * Pauses or plays this particle system and its children whenever pause differs from the state last
 * applied.
 */
using UnityEngine;

public class pauseParticles : MonoBehaviour {

	public bool pause = false;
	private bool action;


	void Start(){
		Control(pause);
	}
	// Update is called once per frame
	void Update () {
		if(pause != action){
			Control(pause);
		}
	}
	
	void Control (bool veiksmas){
		if(pause){
			particleSystem.Pause(true);
		}
		if(!pause){
			particleSystem.Play(true);
		}
		action = veiksmas;
	}
}
