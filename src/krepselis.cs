/*
 * Keeps a running money total and an item list in static fields shared by every instance and
 * scene. The first instance with `setupMoney` seeds the total once per run; `nustatyta` blocks
 * later seeding. Each frame the assigned `Text` objects show the item count and the total.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class krepselis : MonoBehaviour {

public static float money;
private static bool nustatyta;

public static List<int> prekes = new List<int>();
public bool setupMoney;
public int pinigai;  
	
	public GameObject prekiuTextObect;
	private Text prekiuTextCont;
	
	public GameObject piniguTextObect;
	private Text piniguTextCont;
	// Use this for initialization
	void Start () {
		if (setupMoney && !nustatyta){
			SetMoney(pinigai);
			nustatyta = true;
		}
		
		if(prekiuTextObect)prekiuTextCont = prekiuTextObect.GetComponent<Text>();
		if(piniguTextObect)piniguTextCont = piniguTextObect.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if(prekiuTextObect)
		{
			prekiuTextCont.text = prekes.Count.ToString();
		}
		if(piniguTextObect)
		{
			piniguTextCont.text = money.ToString()+"€";
		}
	}
	
	public void AddMoney (float suma){
		SetMoney(suma);
		// One entry is added per call, whatever the amount.
		prekes.Add(1);
	}
	
	public void SetMoney(float suma)
{
money += suma;
	// Rounds the total to cents, e.g. 1.234 + 2 = 3.234, which becomes 323.4, then 323, then 3.23.
	money = Mathf.Round(money * 100f);
	money = money/100f;
	}
}
