/*
 * Animates engine parts from the z rotation of `variklis`, also in the editor. The inspector flags
 * choose which pass runs each frame. `On` slides each part from the origin to `nuotolis` and back
 * as the angle crosses its window. `ColorOn` finds the stage for each capsule's offset angle and
 * blends toward the next stage's colour. `ParicleOn` repeats the stage lookup and stores the
 * next-stage index in `test`. `offSet` and `test` need an entry for each particle or capsule.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class motionIpurskimas : MonoBehaviour {
	public Transform variklis;
	public Vector3 nuotolis;
	public Transform[] dalys;
	public Vector2[] daliuLaipsnis;
	public GameObject[] paricle;
	public GameObject[] kapsule;
	public float[] offSet;
	public int[] test;
	public Vector2[] stadijos;
	public Color[] stadijosSpalva;
	public bool on = false;
	public bool colorOn = false;
	public bool paricleOn = false;
	public bool setup = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(on)On();
		if(colorOn) ColorOn();
		if(paricleOn) ParicleOn();
		if(setup)
		{
			Setup();
			setup = false;	
		}
	}

	void Setup()
	{
		for(int num = 0; num< paricle.Length; num++)
		{
		}
	}

	void ParicleOn()
	{
		float laipsnis = variklis.localEulerAngles.z;
		for (int num = 0; num < paricle.Length; num++)
		{
			int stadNum = 0;
			float stadLaipsnis = laipsnis + offSet[num];
			stadLaipsnis = Mathf.Repeat(stadLaipsnis, 360);
			
			for(int num_2 = 0; num_2 < stadijos.Length;num_2++)
			{
				// The stage is the last one whose start is below the angle, so stages must be
				// ordered by start. Example: with starts 0, 90, 180, 270, an angle of 200 picks
				// stage 2.
				if(stadijos[num_2].x < stadLaipsnis)stadNum = num_2;
			}
			float stadLaipsnisClamp = Mathf.Clamp(stadLaipsnis, stadijos[stadNum].x, stadijos[stadNum].y);
			float dalijimas = Mathf.Abs(stadijos[stadNum].y - stadijos[stadNum].x);
			float dalijimas2 = stadLaipsnisClamp - stadijos[stadNum].x;
			
			int stadNum2 = stadNum +1;
			stadNum2 = Mathf.Clamp(stadNum2, 0, stadijos.Length-1);
			
			stadLaipsnis =  dalijimas2 / (dalijimas/2);
			test[num] = stadNum2;
		}
	}
	
	void ColorOn()
	{
		float laipsnis = variklis.localEulerAngles.z;
		for (int num = 0; num < kapsule.Length; num++)
		{
			int stadNum = 0;
			float stadLaipsnis = laipsnis + offSet[num];
			stadLaipsnis = Mathf.Repeat(stadLaipsnis, 360);
			
			for(int num_2 = 0; num_2 < stadijos.Length;num_2++)
			{
				if(stadijos[num_2].x < stadLaipsnis)stadNum = num_2;
			}
			float stadLaipsnisClamp = Mathf.Clamp(stadLaipsnis, stadijos[stadNum].x, stadijos[stadNum].y);
			float dalijimas = Mathf.Abs(stadijos[stadNum].y - stadijos[stadNum].x);
			float dalijimas2 = stadLaipsnisClamp - stadijos[stadNum].x;
			
			int stadNum2 = stadNum +1;
			// The next stage is clamped, so the last stage blends with itself rather than wrapping
			// to the first.
			stadNum2 = Mathf.Clamp(stadNum2, 0, stadijos.Length-1);
			
			// The fraction is taken over half the stage width, so the next colour is reached at
			// the midpoint. Example: stage 90..180 at angle 135 gives 45/45 = 1; beyond that
			// `Color.Lerp` clamps.
			stadLaipsnis =  dalijimas2 / (dalijimas/2);
			kapsule[num].renderer.material.color = Color.Lerp(stadijosSpalva[stadNum], stadijosSpalva[stadNum2], stadLaipsnis);
			test[num] = stadNum2;
		}
	}
	
	void On(){
		float laipsnis = variklis.localEulerAngles.z;
		laipsnis = Mathf.Repeat(laipsnis, 360);
		for(int num = 0; num < dalys.Length; num++)
		{
			float laipsnis2= Mathf.Clamp(laipsnis, daliuLaipsnis[num].x, daliuLaipsnis[num].y);
			float dalijimas = Mathf.Abs(daliuLaipsnis[num].y- daliuLaipsnis[num].x);
			float dalijimas2 = laipsnis2 - daliuLaipsnis[num].x;
			// Example: window 0..180 at angle 45 gives `PingPong(45, 90)` = 45, so 0.5. Angle 90
			// gives 1, the full `nuotolis`. Angle 135 gives 0.5 again, so the part goes out and
			// back.
			laipsnis2 = Mathf.PingPong(dalijimas2, dalijimas/2);
			
			laipsnis2 /= (dalijimas/2);
			
			dalys[num].localPosition = Vector3.Lerp( Vector3.zero, nuotolis, laipsnis2);
		}
	}
}
