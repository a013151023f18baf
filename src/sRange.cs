/// <summary>
/// Float range holding min and max bounds as plain fields.
/// </summary>
public struct sRange
{
    public float min;
    public float max;
}
