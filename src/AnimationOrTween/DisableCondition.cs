namespace AnimationOrTween
{
	/// <summary>
	/// What to do when the animation finishes
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
