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
}
