/*
 * Holds a suit's id fields and its list of suit properties.
 */
using System.Collections.Generic;

public class Suit
{
	public int m_Id;
    public int m_NameId;
    public int m_BackText;

    public List<sSuitProperty> m_PropertyList = new List<sSuitProperty>();
}
