namespace AnimationOrTween
{
	/// <summary>
	/// What to do when this object is enabled
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
