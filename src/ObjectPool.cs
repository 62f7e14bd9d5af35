using UnityEngine;

public class ObjectPool {
	private static ObjectPool _defaultObjectPool;

	public static ObjectPool DefaultObjectPool {
		get {
			if (_defaultObjectPool == null) _defaultObjectPool = new ObjectPool();
			return _defaultObjectPool;
		}
	}

	public GameObject GetObjectFromPool (string prefabPath) {
		throw new System.NotImplementedException();
	}

	public void returnObjectToPool (GameObject obj) {
		throw new System.NotImplementedException();
	}

	public void returnObjectToPoolWithDelay (GameObject obj, float delay) {
		throw new System.NotImplementedException();
	}
}
