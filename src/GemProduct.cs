/// <summary>
/// Plain data record pairing a numeric id with a product ID string.
/// </summary>
public class GemProduct
{
    public int id;
    public string productID;
}
