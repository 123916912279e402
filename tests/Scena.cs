using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh play session of the stand-in and builds its scene in code, as the
/// example does; the helpers only feed input and run frames.
/// </summary>
public abstract class Scena
{
	protected Scena()
	{
		Engine.Reset();
		TxtLoader.path = Path.Combine(Path.GetTempPath(), "unity-tests-" + Guid.NewGuid().ToString("N")) + "/";
		Directory.CreateDirectory(TxtLoader.path);
	}

	protected static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	protected static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	protected static T Build<T>(Func<T> build)
	{
		T result = default(T);
		Engine.Build(() => result = build());
		return result;
	}

	protected static void Frames(int n = 1) { Engine.Run(n); }

	protected static void PressKey(KeyCode key)
	{
		Input.SetKey(key, true); Frames();
		Input.SetKey(key, false); Frames();
	}

	/// <summary>The main camera at (0, 0, -10), looking along +z.</summary>
	protected static Camera Kamera()
	{
		Camera cam = Obj("Main Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	/// <summary>Puts the mouse over a world point, as seen by the camera of Kamera.</summary>
	protected static void Pointer(Vector3 world)
	{
		float t = Mathf.Sin(30 * Mathf.Deg2Rad) / Mathf.Cos(30 * Mathf.Deg2Rad), d = world.z + 10;
		float aspect = (float)Screen.width / Screen.height;
		Input.mousePosition = new Vector3((world.x / (d * t * aspect) + 1) / 2 * Screen.width, (world.y / (d * t) + 1) / 2 * Screen.height, 0);
	}

	protected static void Click()
	{
		Input.SetMouseButton(0, true); Frames();
		Input.SetMouseButton(0, false); Frames();
	}

	/// <summary>A unit square facing the camera: triangle 0 lower right, triangle 1 upper left, one submesh each.</summary>
	protected static Mesh Quad()
	{
		Mesh m = new Mesh();
		m.vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0) };
		m.subMeshCount = 2;
		m.SetTriangles(new[] { 0, 1, 2 }, 0);
		m.SetTriangles(new[] { 0, 2, 3 }, 1);
		return m;
	}

	/// <summary>An object with the square as its mesh and materials of the given colours.</summary>
	protected static GameObject Part(string name, Vector3 position, params Color[] colours)
	{
		GameObject go = Obj(name);
		go.transform.position = position;
		go.AddComponent<MeshFilter>().mesh = Quad();
		go.AddComponent<MeshRenderer>().sharedMaterials = Array.ConvertAll(colours, c => { Material m = new Material((Shader)null); m.color = c; return m; });
		return go;
	}

	protected static Color Spalva(GameObject go, int material = 0) { return go.GetComponent<Renderer>().materials[material].color; }

	/// <summary>Serves body to every GET on 127.0.0.1 until the test process ends; returns the address without a scheme.</summary>
	protected static string Serve(string body)
	{
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		System.Net.HttpListener http = new System.Net.HttpListener();
		http.Prefixes.Add("http://127.0.0.1:" + port + "/");
		http.Start();
		System.Threading.Tasks.Task.Run(async () =>
		{
			while (http.IsListening)
			{
				System.Net.HttpListenerContext c = await http.GetContextAsync();
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
				await c.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		});
		return "127.0.0.1:" + port + "/";
	}

	protected static void NoErrors() { Assert.Empty(Engine.errors); }
}
