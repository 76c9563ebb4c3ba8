// Stand-in for LitJson: a small working replacement written for this project; parsing and writing handed to System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static JsonData ToObject(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return JsonData.FromElement(doc.RootElement);
            }
        }

        public static T ToObject<T>(string json)
        {
            // Bad JSON throws System.Text.Json's JsonException, not LitJson's.
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static string ToJson(object obj)
        {
            JsonData data = obj as JsonData;
            if (data != null) return data.ToJson();
            return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options);
        }
    }
}
