// Stand-in for LitJson: JsonMapper.ToObject and JsonData, reading through System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        private readonly JsonElement element;

        internal JsonData(JsonElement element) { this.element = element; }

        public JsonData this[string key] { get { return new JsonData(element.GetProperty(key)); } }
        public JsonData this[int index] { get { return new JsonData(element[index]); } }

        public bool ContainsKey(string key) { return element.TryGetProperty(key, out _); }

        // a string node gives its text
        public override string ToString()
        {
            // Objects and arrays give raw JSON here, whereas LitJson gives "JsonData object" or
            // "JsonData array".
            return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
        }
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json) { return new JsonData(JsonDocument.Parse(json).RootElement); }
    }
}
