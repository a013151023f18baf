// Stand-in for MiniJSON's Json: reads JSON text into Dictionary<string, object>, List<object>, string, long, double, bool and null.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public static class Json
{
	public static object Deserialize(TextReader reader)
	{
		// Text that is not valid JSON makes JsonDocument.Parse throw a JsonException here, whereas
		// MiniJSON returns null instead.
		using (JsonDocument doc = JsonDocument.Parse(reader.ReadToEnd(), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
		{
			return ToObject(doc.RootElement);
		}
	}

	static object ToObject(JsonElement e)
	{
		switch (e.ValueKind)
		{
		case JsonValueKind.Object:
			Dictionary<string, object> dict = new Dictionary<string, object>();
			foreach (JsonProperty p in e.EnumerateObject())
				dict[p.Name] = ToObject(p.Value);
			return dict;
		case JsonValueKind.Array:
			List<object> list = new List<object>();
			foreach (JsonElement item in e.EnumerateArray())
				list.Add(ToObject(item));
			return list;
		case JsonValueKind.String:
			return e.GetString();
		case JsonValueKind.Number:
			long l;
			if (e.TryGetInt64(out l))
				return l;
			return e.GetDouble();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}
}
