/// <summary>
/// Pairs an int star graph with an int star level.
/// </summary>
public struct sStarGraphLevel
{
    public int starGraph;
    public int starLevel;
}
