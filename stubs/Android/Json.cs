// Stand-in for Java.Lang and Org.Json of the Android API: JSON is handed on to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Java.Lang
{
    public class Object
    {
        /// <summary>
        /// The int is dropped and an empty Object is made. Xamarin's conversion wraps the value in
        /// a Java Integer.
        /// </summary>
        public static implicit operator Object(int value) => new Object();
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
        public void PrintStackTrace() => System.Console.Error.WriteLine(this);
    }
}

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    public class JSONObject
    {
        readonly JsonObject node;

        public JSONObject() { node = new JsonObject(); }

        internal JSONObject(JsonObject node) { this.node = node; }

        public JSONObject(string json)
        {
            try { node = JsonNode.Parse(json) as JsonObject; }
            catch (JsonException e) { throw new JSONException(e.Message); }
            if (node == null) throw new JSONException("Value is not a JSONObject");
        }

        public JSONObject Put(string name, string value) { node[name] = value; return this; }
        public bool Has(string name) => node.ContainsKey(name);
        public string GetString(string name) => Text(Get(name));
        public JSONArray GetJSONArray(string name) => Get(name) is JsonArray a ? new JSONArray(a) : throw new JSONException(name + " is not a JSONArray");
        public override string ToString() => node.ToJsonString();

        JsonNode Get(string name) => node.TryGetPropertyValue(name, out JsonNode v) ? v : throw new JSONException("No value for " + name);

        /// <summary>As Java's getString: a number or a boolean gives its text.</summary>
        internal static string Text(JsonNode v) => v is JsonValue ? v.ToString() : v?.ToJsonString() ?? "null";
    }

    public class JSONArray
    {
        readonly JsonArray array;
        internal JSONArray(JsonArray array) { this.array = array; }
        public int Length() => array.Count;
        public string GetString(int index) => JSONObject.Text(array[index]);
        public JSONObject GetJSONObject(int index) => array[index] is JsonObject o ? new JSONObject(o) : throw new JSONException(index + " is not a JSONObject");
    }
}
