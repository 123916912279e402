/*
 * Follows a UI slider along a timeline. laikoJuosta holds each entry's slider position, and action
 * is the current entry. The entry's year and description are shown, and the menu Animator's
 * "OffOn" bool is set. Each frame tikslas steps forward when the next entry is within distanceNext
 * ahead, and back when the previous one is within distancePrev behind. It then hides or shows the
 * texts by their distance from the current entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeLINE : MonoBehaviour
{
		public string[] metai;
		public GameObject metaiTextObect;
		private Text metaiTextCont;
		public string[] aprasymas;
		public GameObject aprasymasTextObect;
		private Text aprasymasTextCont;

	private Animator meniuButAnimator;
		public GameObject meniu;
		public Transform sliderTarget;
		private Slider slider;
		public float value;

		public int action;
		public float next;
		public float[] laikoJuosta;

		public bool info = true;
		public float distanceNext = 1;
		public float distancePrev = 5;
		public float distanceMax = 50;

		public float prev = -1000;


		void Start ()
		{
		if(sliderTarget){
			slider = sliderTarget.GetComponent<Slider> ();
		}
				if (meniu) {
						meniuButAnimator = meniu.GetComponent<Animator> ();
				}
				if (metaiTextObect) {
						metaiTextCont = metaiTextObect.GetComponent<Text> ();
				}
				if (aprasymasTextObect) {
						aprasymasTextCont = aprasymasTextObect.GetComponent<Text> ();
				}
		}

		void Update ()
		{
		if(sliderTarget){
			value = slider.value;
			tikslas ();
		}
		}

		void tikslas ()
		{
				// At most one step each way per call. With entries 0 and 10, distanceNext 1 and
				// value 9.5, the gap 0.5 is under 1, so action becomes 1.
				if (action < laikoJuosta.Length - 1 && laikoJuosta [action + 1] - value < distanceNext) {
						Next ();
				}
				if (action > 0 && value - laikoJuosta [action - 1] < distancePrev) {
						Prev ();

				}
				if (Mathf.Abs (value - laikoJuosta [action]) > distanceMax) {
						hide ();
				}

				// A distance of exactly distanceMax triggers neither branch and leaves the last
				// state.
				if (Mathf.Abs (value - laikoJuosta [action]) < distanceMax) {
						show ();
				}
		}

		void Next ()
		{
				action ++;
				show ();
		}

		void Prev ()
		{
				action --;
				show ();
				
		}

		void show ()
		{
				info = true;
				if (aprasymasTextObect) {
						aprasymasTextCont.text = aprasymas [action];
				}
				if (metaiTextObect) {
						metaiTextCont.text = metai [action];
				}
				if (meniu) {
						meniuButAnimator.SetBool ("OffOn", info);
				}
		}

		void hide ()
		{
				info = false;
				if (aprasymasTextObect) {
						aprasymasTextCont.text = string.Empty;
				}
				if (metaiTextObect) {
						metaiTextCont.text = string.Empty;
				}
				if (meniu) {
						meniuButAnimator.SetBool ("OffOn", info);
				}
		}
}
