/*
 * Parses tab-separated rows, item rows into ItemData and experience-item rows into ItemExppotion.
 * Each reads its columns in a fixed order by a running index.
 */
using System;

public class ItemData
{
	public int id;

	public int type;

	public string name;

	public int level;

	public int strengthen;

	public int overlap;

	public string jobLimit;

	public int salePrice;

	public int buyPrice;

	public string attribute;

	public string addition;

	public string assetPath;

	public string desc;

	/// <summary>
	/// Needs at least 13 columns in the order of the field declarations. Fewer throws
	/// IndexOutOfRangeException, a non-numeric number column throws FormatException, and extra
	/// columns are ignored.
	/// </summary>
	public static ItemData NewData(string data)
	{
		ItemData itemData = new ItemData();
		string[] array = data.Split(new char[]
		{
			'\t'
		});
		int num = 0;
		itemData.id = int.Parse(array[num++]);
		itemData.type = int.Parse(array[num++]);
		itemData.name = array[num++];
		itemData.level = int.Parse(array[num++]);
		itemData.strengthen = int.Parse(array[num++]);
		itemData.overlap = int.Parse(array[num++]);
		itemData.jobLimit = array[num++];
		itemData.salePrice = int.Parse(array[num++]);
		itemData.buyPrice = int.Parse(array[num++]);
		itemData.attribute = array[num++];
		itemData.addition = array[num++];
		itemData.assetPath = array[num++];
		itemData.desc = array[num++];
		return itemData;
	}
}

public class ItemExppotion
{
	public int itemId;

	public int exp;

	/// <summary>
	/// Reads only the first two columns, item id then experience amount.
	/// </summary>
	public static ItemExppotion NewData(string data)
	{
		ItemExppotion itemExppotion = new ItemExppotion();
		string[] array = data.Split(new char[]
		{
			'\t'
		});
		int num = 0;
		itemExppotion.itemId = int.Parse(array[num++]);
		itemExppotion.exp = int.Parse(array[num++]);
		return itemExppotion;
	}
}
