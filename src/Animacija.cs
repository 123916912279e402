/*
 * Steps an integer parameter on an Animator through 0 to veiksmuKiekis minus one. It uses the
 * target's Animator if a target is set, otherwise this object's own.
 */
using UnityEngine;

public class Animacija : MonoBehaviour {
	private Animator animacija;
	public GameObject target;
	public int veiksmas;
	public string animacijosPavadinimas = "Veiksmas";
	public int veiksmuKiekis = 10;
	// Use this for initialization
	void Start () {
		if(target){
			animacija = target.GetComponent<Animator>();
		} else {
			animacija = GetComponent<Animator>();
		}
	}
	
	void Update () {

	}
	
	public void kitasVeiksmas(){
		veiksmas ++;
		// Wraps back to 0, so with veiksmuKiekis 10 the value 9 becomes 10 and then 0.
		// veiksmuKiekis must not be zero.
		veiksmas %= veiksmuKiekis;
		animacija.SetInteger(animacijosPavadinimas, veiksmas);
	}
	
}
