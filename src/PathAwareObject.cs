using UnityEngine;

/// <summary>
/// An object placed on a road: its level piece (an ancestor) holds the road's Path as child 0.
/// </summary>
public class PathAwareObject : MonoBehaviour {
	public Path getBornPath () {
		for (Transform t = transform; t.parent != null; t = t.parent) {
			Path path = t.parent.GetChild (0).GetComponent<Path> ();
			if (path != null) {
				return path;
			}
		}
		return null;
	}

	/// <summary>How far along its path the object stands, 0 to 1: the share of the path's length up to the
	/// line's nearest point to it, the measure RoadFollower.setCurrentProportion reads.</summary>
	public float getBornZProportion () {
		Path path = getBornPath ();
		path.CorrectPath ();
		return path.ProportionNearest (transform.position);
	}
}
