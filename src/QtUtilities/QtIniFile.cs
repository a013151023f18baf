/*
 * Parses INI-style text into a map from section name to a map from key to value, then answers
 * typed lookups that fall back to a default the caller supplies. Until Load succeeds, every getter
 * returns its default, and GetInteger and GetFloat both read through GetString.
 */
using System.Collections.Generic;
using System.Globalization;

namespace QtUtilities
{
	/// <summary>
	/// "[Section]" and "key=value" lines, read through the same config loading as the tables.
	/// Lines starting with ';' or '#' are comments.
	/// </summary>
	public class QtIniFile
	{
		private Dictionary<string, Dictionary<string, string>> m_Sections = new Dictionary<string, Dictionary<string, string>>();

		public bool Load(string path)
		{
			string content = GlobalConfigTable.Instance.loadConfig(path);
			if (string.IsNullOrEmpty(content))
				return false;
			// The old sections are cleared only after content arrives, so a failed or empty load
			// keeps what was loaded before.
			m_Sections.Clear();
			Dictionary<string, string> section = null;
			foreach (string raw in content.Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
					continue;
				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					string name = line.Substring(1, line.Length - 2).Trim();
					// A repeated header reopens the existing section, so its keys merge.
					if (!m_Sections.TryGetValue(name, out section))
					{
						section = new Dictionary<string, string>();
						m_Sections[name] = section;
					}
					continue;
				}
				int eq = line.IndexOf('=');
				// The eq <= 0 test skips lines with no '=' or with an empty key, and keys that
				// come before any header are dropped.
				if (eq <= 0 || section == null)
					continue;
				// The line is split at the first '=' and a later duplicate key overwrites the
				// earlier one: "a=b=c" stores key "a" with value "b=c".
				section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
			return true;
		}

		public string GetString(string section, string key, string defaultValue)
		{
			Dictionary<string, string> values;
			string value;
			if (m_Sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
				return value;
			return defaultValue;
		}

		public int GetInteger(string section, string key, int defaultValue)
		{
			int value;
			if (int.TryParse(GetString(section, key, null), out value))
				return value;
			return defaultValue;
		}

		public float GetFloat(string section, string key, float defaultValue)
		{
			float value;
			// Invariant culture makes "1.5" parse the same way on every locale.
			if (float.TryParse(GetString(section, key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				return value;
			return defaultValue;
		}
	}
}
