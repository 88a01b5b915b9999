using UnityEngine;

namespace AnimationOrTween
{	
	/// <summary>
	/// All the events that can trigger Tween Position, Rotation, Scale, or Color.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// These members are numbered implicitly from 0, so reordering them changes their values.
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
		OnSelectFalse,
	}

	/// <summary>
	/// Direction that the tween should play in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signs: Forward and Reverse negate each other, and Toggle is 0.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// DoNothing is 0, so an unset condition leaves visibility unchanged.
	/// </summary>
	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing -- whatever visibility state the widget(s) had before will persist.
		/// </summary>

		DoNothing,

		/// <summary>
		/// Enable the widget(s) if they are currently hidden, then play the animation.
		/// </summary>

		EnableThenPlay,
	}

	/// <summary>
	/// For instantly animated events, decide what to do once the animation is complete.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable the widget(s) after the reverse animation completes.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable -- whatever visibility state the widget(s) has now is what it will remain.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the widget(s) after the forward animation completes.
		/// </summary>

		DisableAfterForward = 1,
	}
}
