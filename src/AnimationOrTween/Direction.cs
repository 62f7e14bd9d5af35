using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction in which the tween should be played.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1 and Toggle is 0, so the values carry a sign.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
