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

	protected static void NoErrors() { Assert.Empty(Engine.errors); }
}
