using UnityEngine;

public class PathAwareObject : MonoBehaviour {
	public Path getBornPath () {
		throw new System.NotImplementedException();
	}

	public float getBornZProportion () {
		throw new System.NotImplementedException();
	}
}
