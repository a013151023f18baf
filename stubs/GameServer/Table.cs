// Stand-in for the game's server: the client's Config tables (Assets/Resources/Config/<name>.txt), read by their header names.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
	public static class Table
	{
		static readonly Dictionary<string, List<Dictionary<string, string>>> read = new Dictionary<string, List<Dictionary<string, string>>>();

		/// <summary>
		/// The rows of a tab-separated table whose first line names the columns; empty lines are skipped.
		/// </summary>
		public static List<Dictionary<string, string>> Rows(string name)
		{
			lock (read)
			{
				List<Dictionary<string, string>> rows;
				if (read.TryGetValue(name, out rows))
				{
					return rows;
				}
				rows = new List<Dictionary<string, string>>();
				string[] lines = File.ReadAllLines(Path.Combine(UnityEngine.Application.dataPath, "Resources", "Config", name + ".txt"));
				string[] header = lines[0].TrimStart('\uFEFF').Split('\t');
				for (int i = 1; i < lines.Length; i++)
				{
					if (lines[i].Trim().Length == 0)
					{
						continue;
					}
					string[] cells = lines[i].Split('\t');
					Dictionary<string, string> row = new Dictionary<string, string>();
					for (int c = 0; c < header.Length && c < cells.Length; c++)
					{
						row[header[c].Trim()] = cells[c].Trim();
					}
					rows.Add(row);
				}
				return read[name] = rows;
			}
		}

		/// <summary>
		/// The first row whose column holds the value, or null.
		/// </summary>
		public static Dictionary<string, string> Find(string name, string column, object value)
		{
			return Rows(name).Find(row => row.ContainsKey(column) && row[column] == value.ToString());
		}

		public static int Int(Dictionary<string, string> row, string column)
		{
			int value;
			return row != null && row.ContainsKey(column) && int.TryParse(row[column], out value) ? value : 0;
		}
	}
}
