using UnityEngine;

/// <summary>
/// A road line: its children are the waypoints, in order.
/// </summary>
public class Path : MonoBehaviour {
	// The waypoints' world positions as last corrected, and the length of the line through them.
	internal Vector3[] points;
	internal float length;

	/// <summary>Re-reads the waypoints' world positions, since the level piece holding the path may have moved.</summary>
	public void CorrectPath () {
		points = new Vector3[transform.childCount];
		length = 0;
		for (int i = 0; i < points.Length; i++) {
			points [i] = transform.GetChild (i).position;
			if (i > 0) {
				length += Vector3.Distance (points [i - 1], points [i]);
			}
		}
	}

	// The point at this proportion (0 to 1) of the line's length.
	internal Vector3 PointAt (float proportion) {
		if (points == null) {
			CorrectPath ();
		}
		float left = proportion * length;
		for (int i = 1; i < points.Length; i++) {
			float d = Vector3.Distance (points [i - 1], points [i]);
			if (left <= d) {
				return Vector3.Lerp (points [i - 1], points [i], d == 0 ? 0 : left / d);
			}
			left -= d;
		}
		return points.Length == 0 ? transform.position : points [points.Length - 1];
	}

	// The inverse of PointAt: the proportion of the line's length up to its nearest point to this position.
	internal float ProportionNearest (Vector3 position) {
		float nearest = float.MaxValue, along = 0, walked = 0;
		for (int i = 1; i < points.Length; i++) {
			Vector3 start = points [i - 1], segment = points [i] - start;
			float d = segment.magnitude;
			float t = d == 0 ? 0 : Mathf.Clamp01 (Vector3.Dot (position - start, segment) / (d * d));
			float gap = Vector3.Distance (position, start + segment * t);
			if (gap < nearest) {
				nearest = gap;
				along = walked + t * d;
			}
			walked += d;
		}
		return length == 0 ? 0 : along / length;
	}
}
