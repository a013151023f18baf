// Stand-in for the JSONObject library: a JSON value tree (object, array, string, number, bool, null) read from and written as JSON text.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public delegate void FieldNotFound(string name);

	public Type type = Type.OBJECT;
	public List<string> keys = new List<string>();
	public List<JSONObject> list = new List<JSONObject>();
	public string str;
	public double n;
	public bool b;

	public JSONObject()
	{
	}

	public JSONObject(Type t)
	{
		type = t;
	}

	/// <summary>
	/// The maxDepth, storeExcessLevels and strict arguments are ignored here, while JSONObject uses
	/// them to cap the parse depth and to parse strictly.
	/// </summary>
	public JSONObject(string text, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text, new JsonDocumentOptions { AllowTrailingCommas = true }))
			{
				Read(doc.RootElement);
			}
		}
		catch (JsonException)
		{
			type = Type.NULL;
		}
	}

	void Read(JsonElement e)
	{
		switch (e.ValueKind)
		{
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty p in e.EnumerateObject())
			{
				JSONObject child = new JSONObject();
				child.Read(p.Value);
				keys.Add(p.Name);
				list.Add(child);
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement item in e.EnumerateArray())
			{
				JSONObject child = new JSONObject();
				child.Read(item);
				list.Add(child);
			}
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = e.GetString();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = e.GetDouble();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = e.GetBoolean();
			break;
		default:
			type = Type.NULL;
			break;
		}
	}

	public static JSONObject arr
	{
		get { return new JSONObject(Type.ARRAY); }
	}

	public int Count
	{
		get { return list.Count; }
	}

	public JSONObject this[int index]
	{
		get { return list[index]; }
	}

	public JSONObject this[string key]
	{
		get
		{
			int i = keys.IndexOf(key);
			return i < 0 ? null : list[i];
		}
	}

	/// <summary>The value as text: a string as it is, null as empty, anything else as its JSON.</summary>
	public string Value
	{
		get
		{
			if (type == Type.STRING)
				return str;
			if (type == Type.NULL)
				return string.Empty;
			return ToString();
		}
	}

	/// <summary>
	/// Unlike JSONObject's Add, which turns the value into an ARRAY, this leaves type as it is, so
	/// on a default OBJECT instance the item gets no key; start from arr or new
	/// JSONObject(Type.ARRAY).
	/// </summary>
	public void Add(string value)
	{
		JSONObject item = new JSONObject(Type.STRING);
		item.str = value;
		list.Add(item);
	}

	public void AddField(string name, JSONObject value)
	{
		type = Type.OBJECT;
		keys.Add(name);
		list.Add(value);
	}

	public void AddField(string name, string value)
	{
		JSONObject item = new JSONObject(Type.STRING);
		item.str = value;
		AddField(name, item);
	}

	public void AddField(string name, double value)
	{
		JSONObject item = new JSONObject(Type.NUMBER);
		item.n = value;
		AddField(name, item);
	}

	public void AddField(string name, bool value)
	{
		JSONObject item = new JSONObject(Type.BOOL);
		item.b = value;
		AddField(name, item);
	}

	public void GetField(ref bool field, string name, FieldNotFound fail)
	{
		JSONObject item = this[name];
		if (item != null)
			field = item.b;
		else if (fail != null)
			fail(name);
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		Write(sb);
		return sb.ToString();
	}

	void Write(StringBuilder sb)
	{
		switch (type)
		{
		case Type.STRING:
			sb.Append(JsonSerializer.Serialize(str));
			break;
		case Type.NUMBER:
			sb.Append(n.ToString("R", CultureInfo.InvariantCulture));
			break;
		case Type.BOOL:
			sb.Append(b ? "true" : "false");
			break;
		case Type.NULL:
			sb.Append("null");
			break;
		case Type.ARRAY:
			sb.Append('[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				list[i].Write(sb);
			}
			sb.Append(']');
			break;
		default:
			sb.Append('{');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				sb.Append(JsonSerializer.Serialize(keys[i])).Append(':');
				list[i].Write(sb);
			}
			sb.Append('}');
			break;
		}
	}
}
