// Stand-in for the JSONObject reader of the WebUtils library, over System.Text.Json: the members
// WebParseJsonConfig calls. Text that is not JSON reads as an empty value with no fields.
using System.Text.Json;

namespace WebUtils {
    public class JSONObject {
        JsonElement element;

        public JSONObject(string text) {
            try {
                element = JsonDocument.Parse(text).RootElement;
            } catch (JsonException) {
            }
        }

        JSONObject(JsonElement element) {
            this.element = element;
        }

        public bool HasField(string name) {
            JsonElement field;
            return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out field);
        }

        public JSONObject GetField(string name) {
            return HasField(name) ? new JSONObject(element.GetProperty(name)) : null;
        }

        public JSONObject this[int index] {
            get { return new JSONObject(element[index]); }
        }

        public bool IsArray {
            get { return element.ValueKind == JsonValueKind.Array; }
        }

        public bool IsString {
            get { return element.ValueKind == JsonValueKind.String; }
        }

        public bool IsBool {
            get { return element.ValueKind == JsonValueKind.True || element.ValueKind == JsonValueKind.False; }
        }

        public int Count {
            get { return IsArray ? element.GetArrayLength() : 0; }
        }

        public string str {
            get { return IsString ? element.GetString() : null; }
        }

        public bool b {
            get { return element.ValueKind == JsonValueKind.True; }
        }
    }
}
