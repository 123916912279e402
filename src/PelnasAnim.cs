using UnityEngine;
using UnityEngine.UI;

public class PelnasAnim : MonoBehaviour 
{
	public bool[] anim;
	public string[] boolName;
	private Animator animator;
	
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent<Animator> ();		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	public void ButtonPaspausta(int veiksmas)
	{
		// veiksmas indexes both anim and boolName, so the two arrays must be the same length.
		anim[veiksmas] = !anim[veiksmas];
		animator.SetBool(boolName[veiksmas], anim[veiksmas]);
	}

	public void LoadLevel(int lygis)
	{
		Application.LoadLevel (lygis);
	}
}
