/// <summary>
/// Holds an int quality plus float strengthen time and time capacity.
/// </summary>
public struct StrengthenData 
{
	public int Quality;
	public float StrengthenTime;
	public float StrengthenTimeCapacity;
}
