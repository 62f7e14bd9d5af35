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
	/// line's nearest point to it, the same measure RoadFollower.setCurrentProportion reads.</summary>
	public float getBornZProportion () {
		Path path = getBornPath ();
		path.CorrectPath ();
		float nearest = float.MaxValue, along = 0, walked = 0;
		for (int i = 1; i < path.points.Length; i++) {
			Vector3 start = path.points [i - 1], segment = path.points [i] - start;
			float d = segment.magnitude;
			float t = d == 0 ? 0 : Mathf.Clamp01 (Vector3.Dot (transform.position - start, segment) / (d * d));
			float gap = Vector3.Distance (transform.position, start + segment * t);
			if (gap < nearest) {
				nearest = gap;
				along = walked + t * d;
			}
			walked += d;
		}
		return path.length == 0 ? 0 : along / path.length;
	}
}
