/// <summary>
/// One row of AnnouncementActData: id, actId (the activity it announces), priority (higher first),
/// startTime and endTime (minutes added to the activity's start and end for the showing window),
/// content (a format with {0} the start and {1} the end time; empty shows nothing).
/// </summary>
public class AnnouncementActData
{
	public int id;
	public int actId;
	public int priority;
	public int startTime;
	public int endTime;
	public string content;

	public AnnouncementActData(string row)
	{
		string[] cols = row.Split('\t');
		int i = 0;
		id = int.Parse(cols[i++]);
		actId = int.Parse(cols[i++]);
		priority = int.Parse(cols[i++]);
		startTime = int.Parse(cols[i++]);
		endTime = int.Parse(cols[i++]);
		content = cols.Length > i ? cols[i] : string.Empty;
	}
}
