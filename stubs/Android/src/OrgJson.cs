// Stand-in for Mono.Android's Org.Json (JSONObject, JSONException) over System.Text.Json; keys keep their
// insertion order, as in Android's JSONObject.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    public class JSONObject : Java.Lang.Object
    {
        private readonly JsonObject _object;

        public JSONObject()
        {
            _object = new JsonObject();
        }

        public JSONObject(string json)
        {
            try
            {
                _object = JsonNode.Parse(json) as JsonObject;
            }
            catch (JsonException e)
            {
                throw new JSONException(e.Message);
            }

            if (_object == null)
                throw new JSONException($"Value {json} cannot be converted to JSONObject");
        }

        public int Length() => _object.Count;

        /// <summary>Puts a string, number or boolean; a null value removes the key.</summary>
        public JSONObject Put(string name, object value)
        {
            if (name == null)
                throw new JSONException("Names must be non-null");
            if (value == null)
            {
                _object.Remove(name);
                return this;
            }

            _object[name] = value switch
            {
                string s => JsonValue.Create(s),
                bool b => JsonValue.Create(b),
                int i => JsonValue.Create(i),
                long l => JsonValue.Create(l),
                double d when double.IsNaN(d) || double.IsInfinity(d) => throw new JSONException("Forbidden numeric value: " + d),
                double d => JsonValue.Create(d),
                JSONObject o => JsonNode.Parse(o.ToString()),
                _ => JsonValue.Create(value.ToString())
            };
            return this;
        }

        public object Get(string name)
        {
            if (name == null || !_object.TryGetPropertyValue(name, out var node) || node == null)
                throw new JSONException($"No value for {name}");
            if (node is JsonObject)
                return new JSONObject(node.ToJsonString());
            var element = JsonDocument.Parse(node.ToJsonString()).RootElement;
            return element.ValueKind switch
            {
                JsonValueKind.String => element.GetString(),
                JsonValueKind.True => true,
                JsonValueKind.False => false,
                JsonValueKind.Number when element.TryGetInt64(out var l) => l,
                JsonValueKind.Number => element.GetDouble(),
                _ => node.ToJsonString()
            };
        }

        public override string ToString() => _object.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
    }
}
