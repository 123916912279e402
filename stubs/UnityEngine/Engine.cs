// Stand-in for Unity's engine (UnityEngine): the player loop that Unity runs and the host here drives.
// The host builds scenes in code (Scene, Build), runs frames (Frame, Run) and feeds Input between them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> built = new List<GameObject>();
		internal static int building;
		internal static int? levelToLoad;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject mouseOver, mouseDownOn;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static Dictionary<FieldInfo, object> initialStatics;

		/// <summary>What the scripts threw; Unity logs these and goes on, and so does the loop.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Registers the code that creates the objects of scene number n.</summary>
		public static void Scene(int n, Action build) { scenes[n] = build; }

		/// <summary>
		/// Creates objects as a scene does: fields are all set before the first Awake, which comes
		/// when build has returned.
		/// </summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building > 0) return;
			List<GameObject> made = built.ToList();
			built.Clear();
			foreach (GameObject go in made)
				if (go.activeInHierarchy && !go.prefab) Activate(go, false);
			Flush();
		}

		static void Flush()
		{
			foreach (Object o in destroyQueue.ToList()) Kill(o);
			destroyQueue.Clear();
		}

		/// <summary>Marks a hierarchy as an asset: it takes no part in the frames and is only cloned.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.prefab = true;
			return go;
		}

		/// <summary>Loads a scene at once: what is not kept is destroyed, then the scene is built.</summary>
		public static void LoadLevel(int n)
		{
			levelToLoad = null;
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null && !go.root().keep && !go.prefab) Kill(go);
			Application.loadedLevel = n;
			Action build;
			if (scenes.TryGetValue(n, out build)) Build(build);
		}

		static GameObject root(this GameObject go) { return go.transform.root.gameObject; }

		/// <summary>One frame: Start, contacts, mouse messages, Update, coroutines, LateUpdate, OnGUI, then the end of the frame.</summary>
		public static void Frame()
		{
			// No FixedUpdate is sent, and contacts are checked once a frame rather than in Unity's
			// fixed physics steps.
			Starts();
			Contacts();
			MouseMessages();
			Starts();
			foreach (MonoBehaviour b in Live()) if (b.started && Live(b)) Send(b, "Update");
			foreach (Coroutine co in coroutines.ToList()) Resume(co);
			foreach (MonoBehaviour b in Live()) if (b.started && Live(b)) Send(b, "LateUpdate");
			// OnGUI is sent once a frame here; Unity calls it several times a frame, once for each
			// GUI event.
			foreach (MonoBehaviour b in Live()) if (Live(b)) Send(b, "OnGUI");
			foreach (AudioSource a in Active<AudioSource>()) a.Advance();
			EndOfFrame();
		}

		static void Starts()
		{
			foreach (MonoBehaviour b in Live()) if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Frame(); }

		static void EndOfFrame()
		{
			Flush();
			if (levelToLoad.HasValue) LoadLevel(levelToLoad.Value);
			Input.EndFrame();
			// Time advances by deltaTime alone, not by the real time that passed as in Unity.
			Time.time += Time.deltaTime;
		}

		/// <summary>Starts a fresh play session: no objects, and every static of the scripts and of the engine as at start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) go.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); built.Clear(); scenes.Clear(); touching.Clear(); errors.Clear();
			building = 0; levelToLoad = null; mouseOver = mouseDownOn = null;
			Time.time = 0; Time.deltaTime = 0.02f;
			Application.Reset(); Input.Reset(); Screen.width = 1024; Screen.height = 768;
			PlayerPrefs.DeleteAll(); Random.seed = 0;
			EventSystems.EventSystem.current = null; Event.current = null;
			ResetScriptStatics();
		}

		static void ResetScriptStatics()
		{
			if (initialStatics == null)
			{
				initialStatics = new Dictionary<FieldInfo, object>();
				Assembly scripts;
				try { scripts = Assembly.Load("Assembly-CSharp"); }
				catch (System.IO.FileNotFoundException) { return; }
				foreach (Type t in scripts.GetTypes().Where(t => !t.IsGenericTypeDefinition))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = Copy(f.GetValue(null));
			}
			foreach (var kv in initialStatics) kv.Key.SetValue(null, Copy(kv.Value));
		}

		static object Copy(object v)
		{
			if (v is Array) return ((Array)v).Clone();
			if (v is IList || v is IDictionary) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		/// <summary>The components of type T on the active objects of the scenes (prefabs take no part).</summary>
		internal static List<T> Active<T>()
		{
			return objects.Where(o => !o.prefab && o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
		}

		static List<MonoBehaviour> Live() { return Active<MonoBehaviour>(); }
		static bool Live(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Added(Component c)
		{
			if (building == 0 && !c.gameObject.prefab && c.gameObject.activeInHierarchy && c is MonoBehaviour) Wake((MonoBehaviour)c);
		}

		internal static void Activate(GameObject go, bool enable = true)
		{
			if (building > 0 || go.prefab) return;
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>())
			{
				if (!b.gameObject.activeInHierarchy) continue;
				if (!b.awoken) Wake(b);
				else if (enable && b.enabled) Send(b, "OnEnable");
			}
			foreach (AudioSource a in go.GetComponentsInChildren<AudioSource>())
				if (a.playOnAwake && a.enabled && a.gameObject.activeInHierarchy) a.Play();
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true)) if (b.awoken && b.enabled) Send(b, "OnDisable");
		}

		static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled && !b.destroyed) Send(b, "OnEnable");
		}

		/// <summary>
		/// Destroying sends neither OnDisable nor OnDestroy, unlike Unity, which sends them to the
		/// scripts being destroyed.
		/// </summary>
		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			o.destroyed = true;
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message on one behaviour, as Unity's SendMessage; what it throws is logged.</summary>
		internal static void Send(Component c, string message, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), message);
			if (m == null) return;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static void SendAll(GameObject go, string message, object arg = null)
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) if (Live(b)) Send(b, message, arg);
		}

		internal static void Step(Coroutine co)
		{
			try
			{
				while (co.stack.Count > 0)
				{
					IEnumerator e = co.stack.Peek();
					if (!e.MoveNext()) { co.stack.Pop(); continue; }
					object y = e.Current;
					if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
					if (y is WaitForSeconds) y = Time.time + ((WaitForSeconds)y).seconds;
					co.waiting = y;
					return;
				}
			}
			catch (Exception e) { errors.Add(e); Console.Error.WriteLine(e); co.stack.Clear(); }
			co.done = true;
		}

		static void Resume(Coroutine co)
		{
			if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); return; }
			object w = co.waiting;
			if (w is float && Time.time < (float)w) return;
			if (w is Coroutine && !((Coroutine)w).done) return;
			if (w is WWW) ((WWW)w).Wait();
			Step(co);
			if (co.done) coroutines.Remove(co);
		}

		/// <summary>
		/// Only OnMouseEnter, OnMouseExit and OnMouseUpAsButton are sent; Unity also sends
		/// OnMouseDown, OnMouseUp, OnMouseOver and OnMouseDrag.
		/// </summary>
		static void MouseMessages()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			RaycastHit hit;
			GameObject over = Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
			if (over != mouseOver)
			{
				if (mouseOver) SendAll(mouseOver, "OnMouseExit");
				mouseOver = over;
				SendAll(over, "OnMouseEnter");
			}
			if (Input.GetMouseButtonDown(0)) mouseDownOn = over;
			if (Input.GetMouseButtonUp(0))
			{
				if (over != null && over == mouseDownOn) SendAll(over, "OnMouseUpAsButton");
				mouseDownOn = null;
			}
		}

		static void Contacts()
		{
			List<Collider> all = Active<Collider>().Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// Any two overlapping colliders on different objects exchange Enter messages
					// here, while Unity needs a Rigidbody on at least one of them; no Stay or Exit
					// messages are sent.
					if (a.isTrigger || b.isTrigger)
					{
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						SendAll(a.gameObject, "OnCollisionEnter", new Collision(b));
						SendAll(b.gameObject, "OnCollisionEnter", new Collision(a));
					}
				}
			touching = now;
		}

		/// <summary>Instantiate: clones the whole hierarchy, copying fields and pointing inner references at the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (var kv in map.ToList())
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			if (building == 0 && copy.activeInHierarchy) Activate(copy, false);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			map[source.transform] = go.transform;
			CopyFields(source.transform, go.transform, map);
			if (parent != null) { go.transform.parentValue = parent; parent.children.Add(go.transform); }
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, Remap(f.GetValue(from), map));
		}

		/// <summary>As Unity's serializer, leaves no serialized array, list, string or serializable class of a script null.</summary>
		internal static void Serialized(Component c)
		{
			if (c.GetType().Assembly == typeof(Engine).Assembly) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t)) continue;
				if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t == typeof(string)) f.SetValue(c, string.Empty);
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || t.IsClass && t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		/// <summary>A script's public and [SerializeField] fields; all the state of an engine component.</summary>
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			bool engine = type.Assembly == typeof(Engine).Assembly;
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((engine || f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))) yield return f;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			// Lists and dictionaries are copied one level deep, and other plain class instances
			// stay shared with the original; Unity's Instantiate deep-copies serialized classes.
			if (v is IList || v is IDictionary) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}
	}
}
