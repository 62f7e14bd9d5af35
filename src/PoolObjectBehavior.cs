using UnityEngine;

/// <summary>
/// Base of the objects ObjectPool hands out; each kind resets itself when reused.
/// </summary>
public abstract class PoolObjectBehavior : MonoBehaviour {
	public abstract void Reset (Transform bornTransform, Transform localTransform);
}
