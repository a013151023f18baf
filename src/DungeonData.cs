/*
 * Builds a dungeon record from a tab-separated line with the columns id, name, description, limit,
 * type, asset path and music path, in that order.
 */
using System;

public class DungeonData
{
	public enum Type
	{
		Normal,
		Elite,
		BOSS
	}

	public int id;

	public string name;

	public string desc;

	public int limit;

	public DungeonData.Type type = DungeonData.Type.Elite;

	public string assetPath;

	public string musicPath;

	/// <summary>
	/// A line with fewer than seven columns throws IndexOutOfRangeException, and extra columns are
	/// ignored.
	/// </summary>
	public static DungeonData NewData(string data)
	{
		DungeonData dungeonData = new DungeonData();
		string[] array = data.Split(new char[]
		{
			'\t'
		});
		int num = 0;
		dungeonData.id = int.Parse(array[num++]);
		dungeonData.name = array[num++];
		dungeonData.desc = array[num++];
		dungeonData.limit = int.Parse(array[num++]);
		// The integer is cast to Type (0 Normal, 1 Elite, 2 BOSS) and replaces the Elite default.
		dungeonData.type = (DungeonData.Type)int.Parse(array[num++]);
		dungeonData.assetPath = array[num++];
		dungeonData.musicPath = array[num++];
		return dungeonData;
	}
}
