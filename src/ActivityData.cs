using System;
using System.Collections.Generic;

/// <summary>
/// One row of the activity config: id, name (text id), iconName, contentName (the page prefab),
/// showTimeStyle (0, 1 end date, else other text), hideWeek (days 0-6 = Sunday-Saturday, comma
/// separated, -1 for none).
/// </summary>
public class ActivityData
{
	public int id;
	public int name;
	public string iconName;
	public string contentName;
	public int showTimeStyle;
	/// <summary>
	/// Weekdays the activity is closed on; only the keys count.
	/// </summary>
	public Dictionary<DayOfWeek, bool> hideWeek = new Dictionary<DayOfWeek, bool>();

	/// <summary>
	/// Returns null for a row of one column or fewer, such as a blank line.
	/// </summary>
	public static ActivityData NewData(string data)
	{
		string[] cols = data.TrimEnd('\r').Split('\t');
		if (cols.Length <= 1)
			return null;
		ActivityData d = new ActivityData();
		int i = 0;
		d.id = int.Parse(cols[i++]);
		d.name = int.Parse(cols[i++]);
		d.iconName = cols[i++];
		d.contentName = cols[i++];
		d.showTimeStyle = int.Parse(cols[i++]);
		foreach (string day in cols[i++].Split(','))
		{
			if (day != "-1" && day.Length > 0)
				d.hideWeek[(DayOfWeek)int.Parse(day)] = true;
		}
		return d;
	}
}
