/// <summary>
/// Free bag cells an activity needs before it starts; passed to BagManager.checkBagLimit.
/// </summary>
public static class BagType
{
	public const int PetBag = 2;
}
