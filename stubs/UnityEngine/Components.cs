// Stand-in for Unity's engine (UnityEngine): renderers, meshes, animators, audio, cameras, colliders and physics rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object { }

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material(Shader shader) { name = "Material"; }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
	}

	/// <summary>Draws nothing; it holds the materials. Reading materials gives this renderer its own copies, as in Unity.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] shared = new Material[0];
		bool instanced;
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); instanced = false; } }
		public Material[] materials
		{
			get
			{
				if (!instanced) { shared = shared.Select(m => m == null ? null : new Material(m)).ToArray(); instanced = true; }
				return (Material[])shared.Clone();
			}
			set { shared = (Material[])value.Clone(); instanced = true; }
		}
		public Material material { get { return materials.FirstOrDefault(); } set { materials = new[] { value }; } }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		public float startWidth = 1, endWidth = 1;
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points[index]; }
		public int positionCount { get { return points.Length; } }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class Mesh : Object
	{
		List<int[]> submeshes = new List<int[]> { new int[0] };
		public Vector3[] vertices = new Vector3[0];
		public int subMeshCount { get { return submeshes.Count; } set { while (submeshes.Count < value) submeshes.Add(new int[0]); submeshes.RemoveRange(value, submeshes.Count - value); } }
		public int[] triangles { get { return submeshes.SelectMany(s => s).ToArray(); } set { submeshes = new List<int[]> { (int[])value.Clone() }; } }
		public void SetTriangles(int[] triangles, int submesh) { submeshes[submesh] = (int[])triangles.Clone(); }
		public int[] GetTriangles(int submesh) { return (int[])submeshes[submesh].Clone(); }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Gives back the shared mesh itself, so an edit reaches every user of that mesh; Unity's
		/// mesh getter first gives this filter its own copy.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Only stores the parameter values: no state machine runs, so nothing transitions or
		/// plays, unlike Unity's Animator.
		/// </summary>
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float normalizedTime;
		T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) ? (T)v : default(T); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void ForceStateNormalizedTime(float time) { normalizedTime = time; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Plays nothing aloud: it keeps the clip, the playing state and the time, which runs on with the frames.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>Plays the clip when its object wakes or is switched on, as Unity's "Play On Awake".</summary>
		public bool playOnAwake = true;
		public float volume = 1;
		public float time;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; time = 0; }
		internal void Advance()
		{
			if (!isPlaying || !gameObject.activeInHierarchy) return;
			time += Time.deltaTime;
			if (time >= clip.length) Stop();
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isPaused { get; private set; }
		/// <summary>
		/// Both methods ignore withChildren, and this stub emits no particles.
		/// </summary>
		public void Play(bool withChildren) { isPlaying = true; isPaused = false; }
		public void Pause(bool withChildren) { isPlaying = false; isPaused = true; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		/// <summary>u and v from 0 to 1, blended between the four nearest texel centres.</summary>
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int x0 = (int)Mathf.Floor(x), y0 = (int)Mathf.Floor(y);
			float fx = x - x0, fy = y - y0;
			Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
			Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
			return Color.Lerp(bottom, top, fy);
		}
	}

	public class Sprite : Object
	{
		/// <summary>
		/// Ignores all its arguments and returns an empty sprite, unlike Unity, whose sprite keeps
		/// the texture, rect and pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The first enabled camera on an active object.</summary>
		public static Camera main
		{
			// No tag is checked here, unlike Unity, which returns only a camera tagged MainCamera.
			get { return Engine.Active<Camera>().FirstOrDefault(c => c.enabled); }
		}
		Vector3 Direction(Vector3 p)
		{
			float t = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			return transform.rotation * new Vector3((2 * p.x / Screen.width - 1) * t * aspect, (2 * p.y / Screen.height - 1) * t, 1);
		}
		/// <summary>
		/// The ray starts at the camera's own position, whereas Unity starts it on the near clip
		/// plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, Direction(position)); }
		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + Direction(position) * position.z; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public int triangleIndex { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal abstract IEnumerable<Vector3> Corners();
		/// <summary>The nearest hit along the ray in this collider's own space, if any.</summary>
		internal abstract bool Raycast(Ray ray, out RaycastHit hit);
		/// <summary>
		/// Compares world-space axis-aligned boxes around the corners, so rotated boxes and meshes
		/// touch sooner than under Unity's exact contact tests.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 aMin, aMax, bMin, bMax;
			Box(out aMin, out aMax); other.Box(out bMin, out bMax);
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}
		void Box(out Vector3 min, out Vector3 max)
		{
			Vector3[] c = Corners().Select(p => transform.TransformPoint(p)).ToArray();
			min = c.Aggregate(Vector3.Min); max = c.Aggregate(Vector3.Max);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override IEnumerable<Vector3> Corners()
		{
			for (int i = 0; i < 8; i++)
				yield return center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
		}
		internal override bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformVector(ray.direction);
			Vector3 min = center - size / 2, max = center + size / 2;
			// near starts at 0, so a ray whose origin lies inside the box hits it at distance 0;
			// Unity's raycasts do not detect a collider that the ray starts inside.
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			if (near > far) return false;
			hit = new RaycastHit { collider = this, distance = near, point = ray.GetPoint(near), triangleIndex = -1 };
			return true;
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		Mesh Shape()
		{
			if (sharedMesh != null) return sharedMesh;
			MeshFilter f = GetComponent<MeshFilter>();
			return f == null ? null : f.sharedMesh;
		}
		internal override IEnumerable<Vector3> Corners() { Mesh m = Shape(); return m == null || m.vertices.Length == 0 ? new[] { Vector3.zero } : m.vertices; }
		internal override bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Mesh m = Shape();
			if (m == null) return false;
			int[] tris = m.triangles;
			bool found = false;
			for (int i = 0; i + 2 < tris.Length; i += 3)
			{
				Vector3 a = transform.TransformPoint(m.vertices[tris[i]]), b = transform.TransformPoint(m.vertices[tris[i + 1]]), c = transform.TransformPoint(m.vertices[tris[i + 2]]);
				Vector3 e1 = b - a, e2 = c - a, p = Vector3.Cross(ray.direction, e2);
				float det = Vector3.Dot(e1, p);
				// Only triangles parallel to the ray are skipped, so back faces are hit as well;
				// Unity's raycasts against mesh colliders hit front faces only by default.
				if (Mathf.Abs(det) < 1e-9f) continue;
				Vector3 s = ray.origin - a, q = Vector3.Cross(s, e1);
				float u = Vector3.Dot(s, p) / det, v = Vector3.Dot(ray.direction, q) / det, t = Vector3.Dot(e2, q) / det;
				if (u < 0 || v < 0 || u + v > 1 || t < 0 || (found && t >= hit.distance)) continue;
				hit = new RaycastHit { collider = this, distance = t, point = ray.GetPoint(t), triangleIndex = i / 3 };
				found = true;
			}
			return found;
		}
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public Collision(Collider other) { collider = other; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest hit among the active, enabled colliders.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Engine.Active<Collider>())
			{
				RaycastHit h;
				if (!c.enabled || !c.Raycast(ray, out h) || (found && h.distance >= hitInfo.distance)) continue;
				hitInfo = h;
				found = true;
			}
			return found;
		}
	}
}
