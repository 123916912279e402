using UnityEngine;

public class loader : MonoBehaviour {
	
	public Vector2[] loadLevel;
	public int[] loadList;
	
	public GameObject[] animuojamiObjektai;
	private Animator[] animator;
	
	public string[] actionName = new string[1] {"OffOn"};
	
	// Use this for initialization
	void Start () {
		// animator is parallel to animuojamiObjektai; every object needs an Animator.
		animator = new Animator[animuojamiObjektai.Length];
		for(int num = 0; num < animuojamiObjektai.Length; num++)
		{
			animator[num] =  animuojamiObjektai[num].GetComponent<Animator>();
		}
		
		// With several objects and a mismatched name list, every parameter name becomes "OffOn";
		// with one object, actionName keeps its own length.
		if(animuojamiObjektai.Length > 1 && actionName.Length != animuojamiObjektai.Length)
		{
			actionName = new string[animuojamiObjektai.Length];
			for(int num = 0; num < animuojamiObjektai.Length; num++)
			{
				actionName[num] = "OffOn";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// With one object, the index picks the parameter name on that single Animator, so it must be
	/// within actionName.
	/// </summary>
	public void AnimationOffOn (int animacijosObjektas){
		if(animuojamiObjektai.Length > 1)
		{
			bool animationStart = !animator[animacijosObjektas].GetBool(actionName[animacijosObjektas]);
			animator[animacijosObjektas].SetBool(actionName[animacijosObjektas], animationStart);
		}
		else{
			bool animationStart = !animator[0].GetBool(actionName[animacijosObjektas]);
			animator[0].SetBool(actionName[animacijosObjektas], animationStart);
		}
	}
	
	public void LoadLevel(int lygis)
	{
		dontDestroy.LoadLevel(lygis);
	}
	
	/// <summary>
	/// Indices below loadLevel.Length use x as menu and y as level; higher ones index loadList
	/// directly with the same number.
	/// </summary>
	public void LoadLevelList(int knopke)
	{
		if(knopke < loadLevel.Length)
		{
			int meniu = (int) loadLevel[knopke].x;
			int level = (int) loadLevel[knopke].y;
			
			UiLoader.loadLevel(level, meniu);
		}
		else dontDestroy.LoadLevel(loadList[knopke]);
	}
}
