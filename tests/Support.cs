using System;
using System.Reflection;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and fresh game services.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		UnityEngine.Host.Reset();
		typeof(ServiceFactory).GetField("_sharedFactory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public virtual void Dispose() { UnityEngine.Host.Reset(); }

	static readonly string scenes = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scenes-" + Environment.ProcessId);

	/// <summary>A player's tap at this screen point: press one frame, release the next.</summary>
	protected static void Tap(UnityEngine.Vector3 at)
	{
		UnityEngine.Host.SetMouse(at, true, false); UnityEngine.Host.Frame();
		UnityEngine.Host.SetMouse(at, false, true); UnityEngine.Host.Frame();
	}

	/// <summary>Builds a scene object from its description (the prefab syntax), as Unity loads it with the scene.</summary>
	protected static UnityEngine.GameObject Scene(string name, string description)
	{
		System.IO.Directory.CreateDirectory(scenes);
		System.IO.File.WriteAllText(System.IO.Path.Combine(scenes, name + ".prefab"), description);
		if (!UnityEngine.Host.ResourceRoots.Contains(scenes)) UnityEngine.Host.ResourceRoots.Add(scenes);
		var scene = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(name));
		scene.name = name;
		return scene;
	}
}
