// Stands in for SimpleJSON, handing the parsing on to System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON) { return new JSONNode(string.IsNullOrEmpty(aJSON) ? null : JsonNode.Parse(aJSON)); }
	}

	// A node of the parsed text; a missing key or index gives an empty node (string "", Count 0).
	public class JSONNode
	{
		readonly JsonNode node;
		internal JSONNode(JsonNode n) { node = n; }

		public JSONNode this[string aKey] { get { return new JSONNode(node is JsonObject o && o.TryGetPropertyValue(aKey, out JsonNode v) ? v : null); } }
		public JSONNode this[int aIndex] { get { return new JSONNode(node is JsonArray a && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null); } }

		public int Count { get { return node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0; } }

		public string Value
		{
			get
			{
				if (node == null) return "";
				if (node is JsonValue v && v.TryGetValue(out string s)) return s;
				return node.ToJsonString();
			}
		}

		public bool AsBool { get { return bool.TryParse(Value, out bool b) && b; } }

		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
		public override string ToString() { return Value; }
	}
}
