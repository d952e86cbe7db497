// Stand-in for Procurios.Public.JSON, the JSON parser the game ships: decodes to Hashtable / ArrayList /
// string / double / bool / null and encodes those back. Parsing is handed on to System.Text.Json.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace Procurios.Public
{
	public class JSON
	{
		/// <summary>Objects become Hashtable, arrays ArrayList, numbers double. Text that is not JSON gives null.</summary>
		public static object JsonDecode(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
					return ToValue(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		/// <summary>Writes IDictionary, IList, string, numbers, bool and null as JSON text; enums as their number,
		/// anything else as its ToString() text.</summary>
		public static string JsonEncode(object json)
		{
			StringBuilder builder = new StringBuilder();
			Write(json, builder);
			return builder.ToString();
		}

		static object ToValue(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Hashtable table = new Hashtable();
					foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = ToValue(p.Value);
					return table;
				case JsonValueKind.Array:
					ArrayList list = new ArrayList();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(ToValue(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		static void Write(object value, StringBuilder b)
		{
			if (value == null) { b.Append("null"); return; }
			if (value is string s) { WriteString(s, b); return; }
			if (value is char c) { WriteString(c.ToString(), b); return; }
			if (value is bool flag) { b.Append(flag ? "true" : "false"); return; }
			if (value is IDictionary dict)
			{
				b.Append('{');
				bool first = true;
				foreach (DictionaryEntry entry in dict)
				{
					if (!first) b.Append(',');
					first = false;
					WriteString(entry.Key.ToString(), b);
					b.Append(':');
					Write(entry.Value, b);
				}
				b.Append('}');
				return;
			}
			if (value is IList list)
			{
				b.Append('[');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) b.Append(',');
					Write(list[i], b);
				}
				b.Append(']');
				return;
			}
			// Enums are written as their number in this stub. Procurios tests for a number by
			// parsing the value's ToString() text, so a named enum fails there and JsonEncode
			// returns null.
			if (value is Enum) { b.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture)); return; }
			if (value is float f) { WriteReal(f, f.ToString("R", CultureInfo.InvariantCulture), b); return; }
			if (value is double d) { WriteReal(d, d.ToString("R", CultureInfo.InvariantCulture), b); return; }
			if (value is decimal || value is byte || value is sbyte || value is short || value is ushort
				|| value is int || value is uint || value is long || value is ulong)
			{
				b.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
				return;
			}
			// Any other value is written as its ToString() text in this stub. Procurios JsonEncode
			// returns null when it meets a value it cannot serialize.
			WriteString(value.ToString(), b);
		}

		static void WriteReal(double d, string text, StringBuilder b)
		{
			// NaN and infinities have no JSON form.
			b.Append(double.IsNaN(d) || double.IsInfinity(d) ? "null" : text);
		}

		static void WriteString(string s, StringBuilder b)
		{
			b.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': b.Append("\\\""); break;
					case '\\': b.Append("\\\\"); break;
					case '\b': b.Append("\\b"); break;
					case '\f': b.Append("\\f"); break;
					case '\n': b.Append("\\n"); break;
					case '\r': b.Append("\\r"); break;
					case '\t': b.Append("\\t"); break;
					default:
						if (c < 0x20 || c > 0x7e) b.Append("\\u").Append(((int)c).ToString("x4"));
						else b.Append(c);
						break;
				}
			}
			b.Append('"');
		}
	}
}
