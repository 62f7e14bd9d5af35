using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Whether the tween will disable itself after playback has finished.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// After playing in reverse it's game object will be disabled.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not deactivate the game object when playback finishes.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// After playing fowards it's game object will be disabled.
		/// </summary>

		DisableAfterForward = 1,
	}
}
