using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Action to take on the game object when the animation begins playing.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// If the game object is inactive, it will be enabled.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// Play the tween even if the game object is disabled.
		/// Note that the tween won't be enabling the game object.
		/// It will still be disabled despite the tween animating things.
		/// </summary>

		IgnoreDisabledState = 2,
	}
}
