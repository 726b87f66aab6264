// Stand-in of MiniJSON: Json.Deserialize and Json.Serialize handed on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Objects as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;, integers as long, other numbers as double; null when the text is not JSON.</summary>
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json)) return ToObject(doc.RootElement);
            }
            catch (JsonException) { return null; }
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>Dictionaries as objects, lists as arrays, enums as their numbers.</summary>
        public static string Serialize(object obj) { return JsonSerializer.Serialize(obj, options); }

        static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var map = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) map[p.Name] = ToObject(p.Value);
                    return map;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
                    return list;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? l : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
