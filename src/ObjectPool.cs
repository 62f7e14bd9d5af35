using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class ObjectPool {
	private static ObjectPool _defaultObjectPool;

	public static ObjectPool DefaultObjectPool {
		get {
			if (_defaultObjectPool == null) _defaultObjectPool = new ObjectPool();
			return _defaultObjectPool;
		}
	}

	// Prefab path of every object the pool made, and the returned ones waiting for reuse.
	private Dictionary<GameObject, string> prefabPaths = new Dictionary<GameObject, string>();
	private List<GameObject> freeObjects = new List<GameObject>();

	public GameObject GetObjectFromPool (string prefabPath) {
		freeObjects.RemoveAll(o => !o);
		GameObject obj = freeObjects.Find(o => prefabPaths[o] == prefabPath);
		if (obj == null) {
			obj = (GameObject)Object.Instantiate(Resources.Load(prefabPath));
			prefabPaths[obj] = prefabPath;
			return obj;
		}
		freeObjects.Remove(obj);
		obj.SetActive(true);
		foreach (PoolObjectBehavior behavior in obj.GetComponents<PoolObjectBehavior>()) {
			behavior.Reset(obj.transform, obj.transform);
		}
		return obj;
	}

	public void returnObjectToPool (GameObject obj) {
		obj.SetActive(false);
		if (prefabPaths.ContainsKey(obj) && !freeObjects.Contains(obj)) freeObjects.Add(obj);
	}

	public void returnObjectToPoolWithDelay (GameObject obj, float delay) {
		// A tween of the name to itself serves as the timer, as UIStartGameCountDown does.
		HOTween.To(obj, delay, new TweenParms().Prop("name", obj.name).OnComplete(() => returnObjectToPool(obj)));
	}
}
