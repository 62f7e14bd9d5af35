using System;
using System.Collections.Concurrent;
using UnityEngine;

/// <summary>
/// Runs, on the main thread, the actions that callbacks from other threads queue up
/// (a concurrent queue, since those threads enqueue while Update dequeues).
/// </summary>
public class DoOnMainThread : MonoBehaviour {
	public static ConcurrentQueue<Action> ExecuteOnMainThread = new ConcurrentQueue<Action>();

	void Update () {
		Action action;
		while (ExecuteOnMainThread.TryDequeue(out action)) {
			action();
		}
	}
}
