using System.Collections.Generic;

namespace QtUtilities
{
	/// <summary>
	/// Tab-separated table. The first line is the header and is not a row; row 0 is the first data
	/// line and columns count from 0. Blank lines are skipped.
	/// </summary>
	public class QtTabFile
	{
		private List<string[]> m_Rows = new List<string[]>();

		public void ParseContent(string content)
		{
			m_Rows.Clear();
			if (string.IsNullOrEmpty(content))
				return;
			string[] lines = content.Split('\n');
			for (int i = 1; i < lines.Length; i++)
			{
				string line = lines[i].TrimEnd('\r');
				if (line.Length == 0)
					continue;
				m_Rows.Add(line.Split('\t'));
			}
		}

		public int GetRowNum()
		{
			return m_Rows.Count;
		}

		public string GetString(int row, int col, string defaultValue = "")
		{
			if (row < 0 || row >= m_Rows.Count || col < 0 || col >= m_Rows[row].Length)
				return defaultValue;
			return m_Rows[row][col];
		}

		public int GetInteger(int row, int col, int defaultValue = 0)
		{
			int value;
			if (int.TryParse(GetString(row, col, null), out value))
				return value;
			return defaultValue;
		}
	}
}
