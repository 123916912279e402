using UnityEngine;

public class meniuFirst : MonoBehaviour {

	public GameObject targetAnim;
	private Animator anim;
	public bool meniuOn = false;
	// Use this for initialization
	void Start () {
	anim = targetAnim.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each call flips the animator's "meniuOn" flag.
	/// </summary>
	public void MeniuOfOn(){
		meniuOn = !meniuOn;
		anim.SetBool("meniuOn",meniuOn);
	}
}
