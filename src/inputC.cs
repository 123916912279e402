/*
 * Polls mouse or touch input each frame and publishes it through static fields that other scripts
 * read: a one-frame `click` flag, a pan vector in `inputMove`, a zoom vector in `inputZoom`, raw
 * motion in `input`, and the drag flag `peleJuda`. `Update` runs click detection first, then
 * `InputMouseOrFinger`. `InputMouseOrFinger` switches to touch handling once any touch appears.
 * Touch handling raycasts new fingers, pans with one finger and zooms with a two-finger pinch, and
 * lets pan and zoom decay through `StopInputMove` when no finger is down. Mouse handling pans with
 * the left button and zooms with the right button or the wheel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class inputC : MonoBehaviour
{
	public bool GuiOffOn;
	/// <summary>
	/// True only in the frame where a short press is released; each click check clears it first.
	/// </summary>
	public static bool click = false;
	/// <summary>
	/// Deadline for a release to count as a click, set to press time plus `moveTime` (0.2 s).
	/// </summary>
	private float clickTime;
	public static bool select;
	public static Vector2 input;
	public static Vector2 inputMove;
	public static Vector2 inputZoom;
	public static bool peleJuda;
	public static bool ui;
	/// <summary>
	/// Only `x` is read: the width in pixels of a strip at the right screen edge where mouse clicks
	/// and drags are ignored. `Awake` zeroes it, so nothing is excluded unless another script sets
	/// it.
	/// </summary>
	public static Vector4 simpleLimits;
	private Vector2 ekranas;
	/// <summary>
	/// Shorter screen side in pixels, captured once in `Awake`. Touch deltas are divided by it so
	/// the same share of the screen gives the same value, e.g. 9 px on a 1080 px side gives
	/// 9/1080*120 = 1.0.
	/// </summary>
	private float resolution;
	public static bool touchOn;
	public bool fingerOn;
	public static bool touchClick;
	public float holdTime;
	public float fingerTime;
	public static GameObject pazymetasObjektas;
	private bool selected;
	private bool touchMove;
	private string zinute;
	private float stopSpeed = 1f;
	private float moveTime = 0.2f;
	public float fingerMoveTime = 0.15f;
	private Vector2 test1 = new Vector2(0,0);
	private Vector2 test2 = new Vector2(0,0);
	
	// Input ------------
	public static bool UISelected()
	{
		// With no `EventSystem` in the scene, the pointer is never treated as over UI.
		if(!EventSystem.current) return false;

		if (EventSystem.current.IsPointerOverGameObject())
		return true;

		// Each finger is checked by its `fingerId`, since the parameterless call covers only the
		// mouse pointer.
		foreach(Touch touch in Input.touches)
		{
			if (EventSystem.current.IsPointerOverGameObject(touch.fingerId)) return true;
		}
		return false;
    }

	void TouchMOve()
	{
		if (Input.touchCount != 1) return;
		if (Input.GetTouch(0).phase != TouchPhase.Moved) return;
		
	}
	void TouchClick()
	{
		click = false;
		if (Input.touchCount != 1) return;
		if (UISelected()) return;
		
		if (Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			// A move cancels the tap, so the finger lifting later is no click.
			clickTime = 0;
			zinute = "PIRSTAS JUDA"; return;
		}
		if (Input.GetTouch(0).phase == TouchPhase.Began)
		{
			// Example: a press at 5.00 s opens the window until 5.20 s. A release at 5.15 s is a
			// click; a release at 5.30 s is not.
			clickTime = Time.time + moveTime;
			zinute = "START";
		}
		if (Input.GetTouch(0).phase == TouchPhase.Ended){
			if (clickTime > Time.time)
			{
				click = true;
				zinute = "PASPAUSTA";
			}
			else{
				zinute ="PER ILGAI";
			}
		}
	}
	

	void Click()
	{
		click = false;
		// Presses inside the right-edge strip from `simpleLimits.x` never count as clicks.
		if (Screen.width - Input.mousePosition.x < simpleLimits.x) return;
		if (UISelected()) return;
				if (Input.GetMouseButtonDown(0)){
					clickTime = Time.time + moveTime;
				}
				
				// `GetMouseButtonUp` is true only in the release frame, so `click` lasts one
				// frame.
				if ((Input.GetMouseButtonUp(0)) && (clickTime > Time.time)){
					 click = true;
				}
	}

	void Select()
	{

	}	
	
	// Unity
	void Awake () 
	{
		simpleLimits = new Vector4(0,0,0,0);
		ekranas = new Vector2(Screen.width, Screen.height);
		resolution = Mathf.Min(ekranas.x, ekranas.y);
		
	}
	void Start () 
	{

	}

	public void OffOnUi( bool UserUi)
	{
		ui = UserUi;
	}
	void Update () 
	{
		
		// Click detection runs before `InputMouseOrFinger`, so the mouse branch sees the
		// `peleJuda` value from the previous frame.
		if(touchOn) TouchClick();
		else if (!peleJuda) Click();
		
		InputMouseOrFinger();
		
	}

	void TouchMove2()
	{
				// The stationary test reads the first finger before the count check, so a resting
				// first finger clears pan even when two fingers are down.
				if (Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					inputMove = new Vector2(0,0);
					input = new Vector2(0,0);
				}
				if (Input.touchCount != 1) return;
				if (Input.GetTouch(0).phase != TouchPhase.Moved) return;

				Vector2 posTouch = Input.GetTouch(0).deltaPosition;
				float posX = posTouch.x / resolution * 120f;
				float posY = posTouch.y / resolution * 120f;
				float limits = 2f;
				// Example: a 30 px delta on a 1000 px side gives 3.6, which is clamped to 2.
				posX = Mathf.Clamp(posX, -1f * limits, limits);
				posY = Mathf.Clamp(posY, -1f * limits, limits);
				input = new Vector2(posX, posY);
				inputMove = new Vector2(posX, posY);
			}

	/// <summary>
	/// A pinch is measured as the change in finger distance since the last frame. Example: fingers
	/// now 300 px apart and 290 px before, on a 1000 px side, give 10/1000*40 = 0.4 and
	/// `inputZoom.x` = -0.4. Spreading the fingers gives a negative value, the same sign the mouse
	/// wheel gives when scrolled up.
	/// </summary>
	void TouchZoom2()
	{
		if (Input.GetTouch(0).phase == TouchPhase.Stationary)
		{
			if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Stationary) 
			{ inputZoom = new Vector2(0,0);	}
		}
		if (Input.touchCount != 2) return;
		if (Input.GetTouch(0).phase != TouchPhase.Moved || Input.GetTouch(1).phase != TouchPhase.Moved) return;
		Touch touchZero = Input.GetTouch(0);
		Touch touchOne = Input.GetTouch(1);
		
		float fingerDistance =  Vector2.Distance(touchZero.position, touchOne.position);
		float fingerDistanceLast =  Vector2.Distance((touchZero.position-  touchZero.deltaPosition) , (touchOne.position- touchOne.deltaPosition));
		float zoomChange = (fingerDistance - fingerDistanceLast) / resolution * 40f;

		inputZoom = new Vector2(-zoomChange, 0);
		// The debug values drawn by `OnGUI` are stored only while the overlay is on.
		if(!GuiOffOn)return;
		test1 = new Vector2(fingerDistance,fingerDistanceLast);
		test2 = new Vector2(fingerDistance - fingerDistanceLast,zoomChange);
	}
	
	void TouchOn()
	{
		if(Input.touchCount > 0){
				// A touch over UI skips all touch handling, so pan and zoom keep last frame's
				// values.
				if (UISelected()) return;
				TouchDown();
				TouchMove2();
				TouchZoom2();
		}
		else{
			// With no fingers down, pan and zoom glide toward zero instead of stopping at once.
			inputMove = StopInputMove(inputMove);
			inputZoom = StopInputMove(inputZoom);
		}
	}
	
	void InputMouseOrFinger()
	{
		// `touchOn` is set by the first touch and nothing in this class clears it, so later frames
		// stay in touch mode.
		if (!touchOn && Input.touchCount > 0) touchOn = true;
		if (touchOn) TouchOn();
		
		else InputMouseDetector();
		
		
	}
	
	void TouchDown()
	{
		RaycastHit hit;
		// Every finger that began this frame is raycast from the main camera. The last hit wins
		// `pazymetasObjektas`, and a miss clears `selected` but keeps the old object.
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
 		  	{
				Ray ray = Camera.main.ScreenPointToRay( Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit))
				{
					pazymetasObjektas = hit.transform.gameObject;
					selected = true;
				}
				else{ 
					selected = false;
				}
			}
		}
		if(touchClick && selected)
		{
			touchClick = false; selected = false;
		}
	}
	void InputTouchZoom()
	{

		if(Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			float fingerDistance =  Vector2.Distance(touchZero.position, touchOne.position);
			float fingerDistanceLast =  Vector2.Distance((touchZero.position-  touchZero.deltaPosition) , (touchOne.position- touchOne.deltaPosition));
			float zoomChange = (fingerDistance - fingerDistanceLast) / resolution * 40f;

			inputZoom = new Vector2(-zoomChange, 0);
			test1 = new Vector2(fingerDistance,fingerDistanceLast);
			test2 = new Vector2(fingerDistance - fingerDistanceLast,zoomChange);
		}		
	}
	void InputTouchDetector()
	{
		Vector2 posTouch = Input.GetTouch(0).deltaPosition;
		float posX = posTouch.x / resolution * 120f;
		float posY = posTouch.y / resolution * 120f;
		input = new Vector2(posX, posY);
		if(Input.touchCount == 1)inputMove = new Vector2(posX, posY);
	}
	
	/// <summary>
	/// Each component moves toward zero by `stopSpeed*deltaTime` per frame and snaps to 0 once
	/// within ±0.05. Example: at 60 fps with `stopSpeed` 1, a value of 1.0 falls by about 0.0167
	/// per frame and reaches zero in about a second. The parameter is a struct copy, so callers
	/// must store the result.
	/// </summary>
	Vector2 StopInputMove(Vector2 input)
	{
		if(input.x > 0.05 || input.x < -0.05){
			if(input.x > 0) input.x -= stopSpeed * Time.deltaTime;
			if(input.x < 0) input.x += stopSpeed * Time.deltaTime;
		}
		else input.x = 0;
		
		if(input.y > 0.05 || input.y < -0.05){
			if(input.y > 0) input.y -= stopSpeed * Time.deltaTime;
			if(input.y < 0) input.y += stopSpeed * Time.deltaTime;
		}
		else input.y = 0;
		
		return input;
	}
	
	void InputMouseDetector()
	{
		float posX = Mathf.Clamp(Input.GetAxis("Mouse X"), -3, 3);
		float posY = Mathf.Clamp(Input.GetAxis("Mouse Y"), -3, 3);
		// `input` is updated before the edge-strip and UI checks, so it tracks the mouse
		// everywhere.
		input = new Vector2(posX, posY);
		if (Screen.width - Input.mousePosition.x < simpleLimits.x) return;

			if (Input.GetMouseButton(0))
			{
				// Dragging over UI returns before the zoom and `peleJuda` updates, so those keep
				// their old values.
				if (UISelected()) return;
				inputMove = new Vector2(posX,posY);
			}
			else
			{
				// Releasing the left button clears zoom and lets pan decay; the right button or
				// the wheel below can set zoom again in the same frame.
				inputZoom = new Vector2(0,0);
				inputMove = StopInputMove(inputMove);
			}
			if (Input.GetMouseButton(1))
			{
				inputZoom = new Vector2(posX,posY);
			}
			else 
			{
				// While any of these keys is held, the wheel is ignored and zoom keeps the value
				// set above.
				if (!(Input.GetKey("space") || Input.GetKey("q") || Input.GetKey("w") || Input.GetKey("e") || Input.GetKey("r")))
				{
				// Example: a wheel axis of 0.1 gives `inputZoom.x` = -0.2.
				float ratukoZoom = -Input.GetAxis("Mouse ScrollWheel") * 2f;
				inputZoom = new Vector2(ratukoZoom, 0);
				}
			}
			
		if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
		{
			// A move in any direction with a button held sets peleJuda.
			if (Mathf.Abs(posY) > 0.05f || Mathf.Abs(posX) > 0.05f) peleJuda = true;
		}
		else{peleJuda = false;
		}
	}
	
	void OnGUI()
	{
		GUI.color = Color.gray;
		if (GuiOffOn)
		{
			if(Input.touchCount > 1){
				GUI.Label(new Rect(10f,50f,1000f,20f), ("zoom:" + inputZoom.x));
				GUI.Label(new Rect(10f,70f,1000f, 20f), ("fingerDistance " + 1 + " :" + test1.x +", " + 2 +" :" + test1.y));
				GUI.Label(new Rect(10f,90f,1000f, 20f), ("minus :" + test2.x + ", viso :" + test2.y));
			}
			GUI.Label(new Rect(10f,120f,1000f, 20f), ("zinute: " + zinute));
			GUI.Label(new Rect(10f,150f,1000f, 20f), ("paspausta: " + click +" / touch ekranas:"+ touchOn));
		}
	}
}
