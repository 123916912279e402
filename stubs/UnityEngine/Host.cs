// Stand-in for Unity's engine (UnityEngine): what the operating system and the player give the scripts:
// input (fed by the host per frame), time, screen, application, log, preferences, immediate GUI and web requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Tab, Escape, Space, F1,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// The host sets what is held, the pointer, the axes and the touches; pressed and released follow from the frame before.
	/// While touches are given, the mouse follows the first one, as on a phone: its position, and button 0 down as it
	/// begins, held while it lasts and up as it ends.
	/// </summary>
	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		static bool[] buttons = new bool[3], buttonsBefore = new bool[3];
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Vector3 mouse;
		public static Vector3 mousePosition { get { return touches.Length > 0 ? (Vector3)touches[0].position : mouse; } set { mouse = value; } }
		public static Touch[] touches { get; set; } = new Touch[0];
		static bool Finger(params TouchPhase[] phases) { return touches.Length > 0 && phases.Contains(touches[0].phase); }

		internal static void Reset()
		{
			keys.Clear(); keysBefore.Clear(); axes.Clear();
			buttons = new bool[3]; buttonsBefore = new bool[3];
			mousePosition = Vector3.zero; touches = new Touch[0];
		}
		internal static void EndFrame() { mouse = mousePosition; keysBefore = new HashSet<KeyCode>(keys); buttonsBefore = (bool[])buttons.Clone(); }

		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
		public static void SetMouseButton(int button, bool held) { buttons[button] = held; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
		public static bool GetMouseButton(int button) { return buttons[button] || button == 0 && Finger(TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary); }
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !buttonsBefore[button] || button == 0 && Finger(TouchPhase.Began); }
		public static bool GetMouseButtonUp(int button) { return !buttons[button] && buttonsBefore[button] || button == 0 && Finger(TouchPhase.Ended, TouchPhase.Canceled); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>Time runs by deltaTime a frame; the host may change the step.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; set; } = 0.02f;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get; set; }
		public static bool isPlaying { get; set; } = true;
		public static bool isWebPlayer { get; set; }
		public static bool isConsolePlatform { get; set; }
		public static int loadedLevel { get; internal set; }
		public static event Action quitting;

		internal static void Reset()
		{
			platform = RuntimePlatform.LinuxPlayer; isEditor = false; isPlaying = true;
			isWebPlayer = false; isConsolePlatform = false; loadedLevel = 0; quitting = null;
		}

		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void Quit() { if (quitting != null) quitting(); }
	}

	public static class Debug
	{
		public static bool quiet = true;
		public static void Log(object message) { if (!quiet) Console.WriteLine(message); }
	}

	/// <summary>Kept in memory for the session.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum EventType { MouseDown, MouseUp, MouseDrag, KeyDown, KeyUp, Repaint, Layout }

	/// <summary>The GUI event that the host sets for the frame's OnGUI calls.</summary>
	public class Event
	{
		public static Event current { get; set; }
		public EventType type { get; set; }
		public Vector2 mousePosition { get; set; }
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle textArea = new GUIStyle();
	}

	/// <summary>Draws nothing: no renderer is rebuilt. A text area gives back its text.</summary>
	public static class GUI
	{
		public static Color color { get; set; }
		public static Color contentColor { get; set; }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static string TextArea(Rect position, string text, GUIStyle style) { return text; }
	}

	/// <summary>A real HTTP GET; a url with no scheme is taken as http. A coroutine that yields it resumes when it has ended.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> download;
		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url.Contains("://") ? url : "http://" + url;
			download = Get(this.url);
		}

		async Task<string> Get(string address)
		{
			using (HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false))
			{
				if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
				return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			}
		}

		internal void Wait() { try { download.Wait(); } catch (AggregateException) { } }
		public bool isDone { get { return download.IsCompleted; } }
		public string error
		{
			get { Wait(); return download.IsFaulted ? download.Exception.InnerException.Message : null; }
		}
		public string text { get { Wait(); return download.Status == TaskStatus.RanToCompletion ? download.Result : string.Empty; } }
	}
}
