// Stand-in for Unity's engine (UnityEngine): objects, components, transforms and attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare type name, as in "Cube (GameObject)", whereas Unity prints the type with
		/// its namespace, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
		/// <summary>
		/// Marks the root of the target's hierarchy, so calling it on a child or on a component of
		/// a child keeps the whole tree. Unity applies DontDestroyOnLoad only to root objects and
		/// warns for others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Active<T>().ToArray();
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type[] types;
		/// <summary>
		/// Only a single required type is accepted; Unity also has constructors that take two and
		/// three types.
		/// </summary>
		public RequireComponent(Type type) { types = new[] { type }; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keep;
		internal bool prefab;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			if (Engine.building > 0) Engine.built.Add(this);
			foreach (Type t in types) if (t != typeof(RectTransform)) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!was && activeInHierarchy) Engine.Activate(this);
			if (was && !activeInHierarchy) Engine.Deactivate(this);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type r in req.types)
					if (GetComponent(r) == null) AddComponent(r);
			if (type == typeof(RectTransform) && !(transform is RectTransform))
			{
				RectTransform rt = new RectTransform();
				rt.Take(transform);
				components[components.IndexOf(transform)] = rt;
				transform = rt;
				return rt;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			Engine.Serialized(c);
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeSelf) return;
			foreach (Component c in go.components) if (c is T && !c.destroyed) found.Add((T)(object)c);
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, found, includeInactive);
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity treats a name containing '/' as a path through
			// the hierarchy, which this stub never does.
			return Engine.objects.FirstOrDefault(o => o.name == name && !o.prefab && o.activeInHierarchy);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (value == enabledValue) return;
				enabledValue = value;
				if (gameObject != null && gameObject.activeInHierarchy && this is MonoBehaviour)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public sealed class Coroutine
	{
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal MonoBehaviour owner;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.Step(co);
			if (!co.done) Engine.coroutines.Add(co);
			return co;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPositionValue, localScaleValue = Vector3.one;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3? eulerSet;

		internal void Take(Transform old)
		{
			gameObject = old.gameObject;
			parentValue = old.parentValue;
			children = old.children;
			foreach (Transform c in children) c.parentValue = this;
			if (parentValue != null) parentValue.children[parentValue.children.IndexOf(old)] = this;
			localPositionValue = old.localPositionValue;
			localRotationValue = old.localRotationValue;
			localScaleValue = old.localScaleValue;
		}

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; eulerSet = null; } }

		public Vector3 localEulerAngles
		{
			get { return eulerSet ?? localRotationValue.eulerAngles; }
			set
			{
				localRotationValue = Quaternion.Euler(value);
				eulerSet = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
			}
		}

		public Vector3 lossyScale { get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); } }

		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return parentValue == null ? localEulerAngles : rotation.eulerAngles; }
			set { if (parentValue == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public Vector3 InverseTransformVector(Vector3 v)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * v;
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScaleValue = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
			if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	/// <summary>A UI transform whose rect size follows its offsets (anchors are taken as equal).</summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 offsetMin, offsetMax;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Rect rect
		{
			get
			{
				Vector2 size = offsetMax - offsetMin;
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}
	}
}
