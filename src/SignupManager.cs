/*
 * A singleton holding sign-in table rows parsed from tab-separated text, with per-month views
 * sorted by day. ParseSignUpData must run before getMonthSignupData, since each month list is
 * built from the parsed rows once and then cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SignupManager
{
	private static SignupManager _instance;

	private Dictionary<int, SignupData> dictSignupData = new Dictionary<int, SignupData>();

	private Dictionary<int, List<SignupData>> dicMonthSignupData = new Dictionary<int, List<SignupData>>();

	public static SignupManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SignupManager();
			}
			return _instance;
		}
	}

	private SignupManager()
	{
	}

	public void ParseSignUpData(string tData)
	{
		dictSignupData.Clear();
		string[] lines = tData.Split('\n');
		// This skips the header line and the final line, and strips the trailing carriage return
		// so the last column carries no "\r".
		for (int i = 1; i < lines.Length - 1; i++)
		{
			string[] columns = lines[i].Split('\t');
			columns[columns.Length - 1] = columns[columns.Length - 1].Replace("\r", string.Empty);
			SignupData value = new SignupData(columns);
			// A repeated Id makes Dictionary.Add throw.
			dictSignupData.Add(value.Id, value);
		}
	}

	public SignupData getSignupDataById(int signupDataId)
	{
		if (!dictSignupData.ContainsKey(signupDataId))
		{
			Debug.LogError("Could not find SignupData from Signup.txt with id is " + signupDataId);
			return null;
		}
		return dictSignupData[signupDataId];
	}

	private static Comparison<SignupData> nc;

	public List<SignupData> getMonthSignupData(int month)
	{
		if (dicMonthSignupData.ContainsKey(month))
		{
			return dicMonthSignupData[month];
		}
		List<SignupData> list = new List<SignupData>();
		foreach (KeyValuePair<int, SignupData> keyValuePair in dictSignupData)
		{
			if (keyValuePair.Value.Month == month)
			{
				list.Add(keyValuePair.Value);
			}
		}
		if (nc == null)
		{
            nc = new Comparison<SignupData>((SignupData x, SignupData y) =>
            {
                // Sorting is ascending by day: days 3, 1, 2 become 1, 2, 3.
                int result = x.Day - y.Day;
                return result;
            });
		}
		list.Sort(nc);
		// The list is cached, so later calls for this month return this same list instance.
		dicMonthSignupData.Add(month, list);
		return list;
	}
}
