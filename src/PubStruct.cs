/// <summary>
/// Area holds a region's id, mainland id, difficulty, name id and level bounds; Pos is an integer
/// x, y pair.
/// </summary>
public class Area
{
    public int id;
    public int mainland_id;
    public eDifficulty difficulty;
    public int name_id;
    public int minLevel;
    public int maxLevel;
}

public class Pos
{
    public int x;
    public int y;
    public Pos()
    {

    }
    public Pos(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}
