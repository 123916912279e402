/*
 * Copies the zoom value from a moverPos each frame and shows the plus or minus button only while
 * zoom is far enough from the zoomIn or zoomOut limit. ZoomInOn and ZoomOutOn start a timed zoom
 * that Update drives through ZoomAuto, which writes each interpolated value back to mover. Button
 * visibility is refreshed only when no zoom is running and the value has changed.
 */
using UnityEngine;

public class Artintojas : MonoBehaviour {
	public moverPos mover;
	public GameObject plius;
	public GameObject minus;

	public float zoom = 0.5f;
	private float zoomEnd;
	private float zoomStart;
	private float zoomStartTime;
	public float zoomIn = 0.02f;
	public float zoomOut = 0.8f;
	public float zoomGreitis = 1;
	private bool zoomOn =false;
	public float lastZoom;

	void updateButon(){
		// A button hides within 0.1 of its limit; with zoomIn 0.02 the plus button shows only
		// above 0.12.
		if (zoom > zoomIn + 0.1f) {
			plius.SetActive (true);
		} else {
			plius.SetActive (false);
		}
		if (zoom < zoomOut-0.1f) {
			minus.SetActive (true);
		} else {
			minus.SetActive (false);
		}
		lastZoom = zoom;
	}
	void Start () {
		updateButon ();
	
	}
	
	void Update () {
		 zoom = mover.zoom;

		if (zoomOn) {
			ZoomAuto ();
		} else {
			// Buttons are not refreshed during a zoom, so lastZoom is stale afterwards and this
			// check refreshes them once the zoom ends.
			if (zoom != lastZoom) {
				updateButon ();
			}
		}
	
	}

	public void ZoomInOn(){
		if (zoom != zoomIn) {
			zoomEnd = zoomIn;
			zoomStart = zoom;
			zoomStartTime = Time.time;
			zoomOn = true;
		}
	}

	public void ZoomOutOn(){
		if (zoom != zoomOut) {
			zoomEnd = zoomOut;
			zoomStart = zoom;
			zoomStartTime = Time.time;
			zoomOn = true;
		}
	}

	void ZoomAuto(){
		// The fraction grows by zoomGreitis per second; with zoomGreitis 1, going from 0.5 to 0.02
		// takes one second.
		float fracJourney = (Time.time - zoomStartTime)*zoomGreitis;
		zoom = Mathf.Lerp (zoomStart, zoomEnd, fracJourney);
		mover.zoom = zoom;
		// Lerp clamps its fraction, so zoom rests at zoomEnd before this flag clears.
		if (fracJourney > 1) {//vsai baigia zoomoti
			zoomOn = false;
		}

	}





}
