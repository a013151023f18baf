/*
 * Groups colleagues under a name id and two image strings, in a dictionary keyed by Colleague.Id.
 */
using System.Collections.Generic;

public class ColleagueCountry
{
	private int _nameId;

	private string _bg;

	private string _image;

	private Dictionary<int, Colleague> _dictColleague = new Dictionary<int, Colleague>();

	public int NameId
	{
		get { return _nameId; }
		set { _nameId = value; }
	}

	public string Bg
	{
		get { return _bg; }
		set { _bg = value; }
	}

	public string Image
	{
		get { return _image; }
		set { _image = value; }
	}

    public int ColleagueCount
    {
        get { return _dictColleague.Count; }
    }

	public void AddColleague(Colleague v)
	{
		// Null is ignored, and a second colleague with an Id already present makes Dictionary.Add
		// throw.
		if (v != null)
			_dictColleague.Add(v.Id, v);
	}

	public Dictionary<int, Colleague> GetColleagues()
	{
		return _dictColleague;
	}
}
