// Stand-in for Windows.Data.Json, handing on to System.Text.Json.
using System;
using Nodes = System.Text.Json.Nodes;

namespace Windows.Data.Json
{
    public interface IJsonValue
    {
        string Stringify();
    }

    /// <summary>
    /// This stub holds only string values, while the public class can also create number, boolean
    /// and null values.
    /// </summary>
    public sealed class JsonValue : IJsonValue
    {
        private readonly string value;

        private JsonValue(string value)
        {
            this.value = value;
        }

        public static JsonValue CreateStringValue(string input)
        {
            return new JsonValue(input);
        }

        public string Stringify()
        {
            return Nodes.JsonValue.Create(value).ToJsonString();
        }

        internal static Nodes.JsonNode ToNode(IJsonValue value)
        {
            return value switch
            {
                JsonValue text => Nodes.JsonValue.Create(text.value),
                JsonObject item => item.Node,
                JsonArray array => array.Node,
                _ => throw new ArgumentException("Unknown JSON value", nameof(value))
            };
        }
    }

    public sealed class JsonObject : IJsonValue
    {
        internal Nodes.JsonObject Node { get; }

        public JsonObject() : this(new Nodes.JsonObject())
        {
        }

        internal JsonObject(Nodes.JsonObject node)
        {
            Node = node;
        }

        public void Add(string key, IJsonValue value)
        {
            Node.Add(key, JsonValue.ToNode(value));
        }

        public string GetNamedString(string name)
        {
            return Node[name].GetValue<string>();
        }

        public string Stringify()
        {
            return Node.ToJsonString();
        }
    }

    public sealed class JsonArray : IJsonValue
    {
        internal Nodes.JsonArray Node { get; }

        public JsonArray() : this(new Nodes.JsonArray())
        {
        }

        private JsonArray(Nodes.JsonArray node)
        {
            Node = node;
        }

        public int Count => Node.Count;

        public void Add(IJsonValue value)
        {
            Node.Add(JsonValue.ToNode(value));
        }

        public JsonObject GetObjectAt(uint index)
        {
            return new JsonObject(Node[(int)index].AsObject());
        }

        public static JsonArray Parse(string input)
        {
            return new JsonArray(Nodes.JsonNode.Parse(input).AsArray());
        }

        public string Stringify()
        {
            return Node.ToJsonString();
        }
    }
}
