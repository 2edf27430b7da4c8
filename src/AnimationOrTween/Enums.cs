namespace AnimationOrTween
{
	/// <summary>
	/// Direction to play the animation in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signed so the direction can be used as a multiplier or sign in playback.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Condition used to determine if the object should be disabled after finishing an animation.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Shares signs with Direction so a disable condition can be matched to the direction that
		/// just finished.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Condition used to determine if object's state matches with what the animation would have left it at.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Picks how an inactive object is handled before its animation plays.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
