namespace AnimationOrTween
{
	/// <summary>
	/// Tween will animate forward or backwards over time, or teleport to the end if the duration is 0.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signed so that a direction can act as a multiplier, -1 for backwards and
		/// 1 for forwards.
		/// </summary>
		Reverse = -1,
		Toggle	= 0,
		Forward = 1,
	};

	/// <summary>
	/// Most common triggers that can activate tweening animations.
	/// </summary>

	public enum Trigger
	{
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
	};

	/// <summary>
	/// Arbitrary condition that can disable an object.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The signs match Direction, so a condition can be compared with the direction a tween
		/// just played in.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	};

	/// <summary>
	/// Arbitrary condition that can cause an object to be enabled before Tweening can occur.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	};
}
