// Stand-in for the SimpleJSON library, which no registry serves: the nodes that DBManager uses.
// System.Text.Json reads and writes the JSON text.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	/// <summary>
	/// A JSON value. A missing key reads as a node that equals null and whose AsInt is 0; writing
	/// through it creates the keys on the way.
	/// </summary>
	public class JSONNode
	{
		JsonNode data;
		JSONNode owner;
		string ownerKey;

		public virtual JSONNode this[string key]
		{
			get => new JSONNode { owner = this, ownerKey = key };
			set
			{
				var created = new JSONClass();
				created[key] = value;
				Replace(created);
			}
		}

		/// <summary>
		/// Puts the node in place of this missing key, creating the keys above it.
		/// </summary>
		void Replace(JSONNode node)
		{
			if (owner is not null)
			{
				JSONNode parent = owner;
				owner = null;
				parent[ownerKey] = node;
			}
		}

		public int AsInt
		{
			get => int.TryParse(data?.ToString(), out int n) ? n : 0;
			set
			{
				data = JsonValue.Create(value);
				Replace(this);
			}
		}

		public static JSONNode Parse(string text) => string.IsNullOrEmpty(text) ? null : From(JsonNode.Parse(text));

		static JSONNode From(JsonNode node)
		{
			if (node is not JsonObject json)
				return new JSONNode { data = node?.DeepClone() };
			var created = new JSONClass();
			foreach (var pair in json)
				created[pair.Key] = From(pair.Value);
			return created;
		}

		internal virtual JsonNode ToJson() => data?.DeepClone();

		public override string ToString() => ToJson()?.ToJsonString() ?? "";

		/// <summary>
		/// A missing key equals null only; a value equals the string that it holds.
		/// </summary>
		public static bool operator ==(JSONNode node, object other)
		{
			if (node is null || node.owner is not null)
				return other is null;
			return other is string text ? node.data is JsonValue && node.data.ToString() == text : ReferenceEquals(node, other);
		}

		public static bool operator !=(JSONNode node, object other) => !(node == other);

		public override bool Equals(object other) => this == other;

		public override int GetHashCode() => base.GetHashCode();
	}

	public class JSONClass : JSONNode
	{
		readonly Dictionary<string, JSONNode> children = new Dictionary<string, JSONNode>();

		public override JSONNode this[string key]
		{
			get => children.TryGetValue(key, out JSONNode child) ? child : base[key];
			set => children[key] = value;
		}

		internal override JsonNode ToJson() => new JsonObject(children.Select(p => KeyValuePair.Create(p.Key, p.Value.ToJson())));
	}
}
