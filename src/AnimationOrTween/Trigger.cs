using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition enum -- when should the tween play?
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// OnClick is 0 and the default; each entry's int value is its position, so adding one only
		/// at the end keeps the existing values.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}
}
