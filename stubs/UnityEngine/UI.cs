// Stand-in for Unity's engine (UnityEngine.UI and UnityEngine.EventSystems): the UI components keep their state; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	/// <summary>The value stays within minValue and maxValue.</summary>
	public class Slider : Selectable
	{
		public float minValue = 0, maxValue = 1;
		float valueField;
		public float value { get { return valueField; } set { valueField = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class InputField : Selectable
	{
		public string text = string.Empty;
	}

	public class CanvasScaler : MonoBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
		public ScaleMode uiScaleMode;
		public float scaleFactor = 1;
	}

	public class VerticalLayoutGroup : MonoBehaviour
	{
		public float spacing;
	}

	public class GraphicRaycaster : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
	/// <summary>current is null until an EventSystem exists. No UI is drawn, so the pointer is over UI only when the host says so.</summary>
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }
		public bool pointerOverUi;
		void Awake() { current = this; }
		public bool IsPointerOverGameObject() { return pointerOverUi; }
		public bool IsPointerOverGameObject(int pointerId) { return pointerOverUi; }
	}
}
