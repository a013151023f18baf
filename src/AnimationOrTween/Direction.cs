namespace AnimationOrTween
{
	/// <summary>
	/// Direction to animate when activated.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
