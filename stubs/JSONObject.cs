// Replacement for the JSONObject plugin: the members the game calls, parsing handed on to
// System.Text.Json.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

public class JSONObject {
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type;
	public List<JSONObject> list;
	/// <summary>
	/// The field names of an OBJECT, in the order of list.
	/// </summary>
	public List<string> keys;
	public string str;
	public float n;
	public bool b;

	public int Count { get { return list == null ? -1 : list.Count; } }

	public JSONObject (Type t) {
		type = t;
		if (t == Type.OBJECT || t == Type.ARRAY)
			list = new List<JSONObject> ();
		if (t == Type.OBJECT)
			keys = new List<string> ();
	}

	public JSONObject (string text) : this (text, -2, false, false) {
	}

	/// <summary>
	/// The text is read whole; the depth and strictness settings are not needed for that.
	/// </summary>
	public JSONObject (string text, int maxDepth, bool storeExcessLevels, bool strict) {
		// maxDepth, storeExcessLevels and strict are ignored here, while the plugin uses them to
		// limit and check its parsing; malformed text makes JsonDocument.Parse throw.
		using (JsonDocument doc = JsonDocument.Parse (text))
			Read (doc.RootElement);
	}

	JSONObject (JsonElement e) {
		Read (e);
	}

	void Read (JsonElement e) {
		switch (e.ValueKind) {
		case JsonValueKind.Object:
			type = Type.OBJECT;
			list = new List<JSONObject> ();
			keys = new List<string> ();
			foreach (JsonProperty p in e.EnumerateObject ()) {
				keys.Add (p.Name);
				list.Add (new JSONObject (p.Value));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			list = new List<JSONObject> ();
			foreach (JsonElement item in e.EnumerateArray ())
				list.Add (new JSONObject (item));
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = e.GetString ();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = e.GetSingle ();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = e.GetBoolean ();
			break;
		default:
			type = Type.NULL;
			break;
		}
	}

	public void AddField (string name, string val) {
		JSONObject field = new JSONObject (Type.STRING);
		field.str = val;
		keys.Add (name);
		list.Add (field);
	}

	public string Print () {
		using (MemoryStream stream = new MemoryStream ()) {
			using (Utf8JsonWriter writer = new Utf8JsonWriter (stream))
				Write (writer);
			return Encoding.UTF8.GetString (stream.ToArray ());
		}
	}

	void Write (Utf8JsonWriter writer) {
		switch (type) {
		case Type.OBJECT:
			writer.WriteStartObject ();
			for (int i = 0; i < list.Count; i++) {
				writer.WritePropertyName (keys [i]);
				list [i].Write (writer);
			}
			writer.WriteEndObject ();
			break;
		case Type.ARRAY:
			writer.WriteStartArray ();
			foreach (JSONObject item in list)
				item.Write (writer);
			writer.WriteEndArray ();
			break;
		case Type.STRING: writer.WriteStringValue (str); break;
		case Type.NUMBER: writer.WriteNumberValue (n); break;
		case Type.BOOL: writer.WriteBooleanValue (b); break;
		default: writer.WriteNullValue (); break;
		}
	}
}
