/// <summary>
/// Difficulty tiers valued 1 (Normal) to 5 (Myth); zero matches none.
/// </summary>
public enum eDifficulty
{
	Normal = 1,
	Elite = 2,
	Hero = 3,
	Legend = 4,
	Myth = 5,
}
