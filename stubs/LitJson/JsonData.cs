// Stand-in for LitJson: a small working replacement written for this project; parsing and writing handed to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    // One JSON node: an object, an array or a single value (string, int, long, double, bool).
    // A new JsonData has no type yet: setting a key makes it an object, Add makes it an array.
    public class JsonData : IDictionary
    {
        OrderedDictionary<string, JsonData> obj;
        List<JsonData> list;
        object value;

        public JsonData() { }
        JsonData(object value) { this.value = value; }

        public JsonData this[string key]
        {
            get { return EnsureObject()[key]; }
            set { EnsureObject()[key] = value; }
        }

        public JsonData this[int index]
        {
            get { return EnsureArray()[index]; }
            set { EnsureArray()[index] = value; }
        }

        public int Count
        {
            get
            {
                if (obj != null) return obj.Count;
                if (list != null) return list.Count;
                if (value != null) throw new InvalidOperationException("JsonData: a single value has no Count");
                // A JsonData that is neither an object nor an array counts 0 here, whereas LitJson
                // throws InvalidOperationException because the instance is not initialized as a
                // collection.
                return 0;
            }
        }

        public int Add(JsonData item)
        {
            List<JsonData> l = EnsureArray();
            l.Add(item);
            return l.Count - 1;
        }

        public void Clear()
        {
            if (obj != null) obj.Clear();
            if (list != null) list.Clear();
        }

        OrderedDictionary<string, JsonData> EnsureObject()
        {
            if (obj != null) return obj;
            if (list != null || value != null) throw new InvalidOperationException("JsonData: not an object");
            return obj = new OrderedDictionary<string, JsonData>();
        }

        List<JsonData> EnsureArray()
        {
            if (list != null) return list;
            if (obj != null || value != null) throw new InvalidOperationException("JsonData: not an array");
            return list = new List<JsonData>();
        }

        // ---- text ----

        public string ToJson()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
                {
                    Write(writer, this);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Objects, arrays and empty nodes give their JSON text here, whereas LitJson's ToString
        /// gives fixed placeholder text for objects and arrays instead of JSON.
        /// </summary>
        public override string ToString()
        {
            if (obj != null || list != null || value == null) return ToJson();
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        static void Write(Utf8JsonWriter writer, JsonData data)
        {
            if (data == null) { writer.WriteNullValue(); return; }
            if (data.list != null)
            {
                writer.WriteStartArray();
                foreach (JsonData item in data.list) Write(writer, item);
                writer.WriteEndArray();
                return;
            }
            if (data.value == null)
            {
                // an object, or a JsonData nothing was put in yet: written as an (empty) object
                writer.WriteStartObject();
                if (data.obj != null)
                {
                    foreach (KeyValuePair<string, JsonData> pair in data.obj)
                    {
                        writer.WritePropertyName(pair.Key);
                        Write(writer, pair.Value);
                    }
                }
                writer.WriteEndObject();
                return;
            }
            object v = data.value;
            if (v is string) writer.WriteStringValue((string)v);
            else if (v is bool) writer.WriteBooleanValue((bool)v);
            else if (v is int) writer.WriteNumberValue((int)v);
            else if (v is long) writer.WriteNumberValue((long)v);
            else writer.WriteNumberValue((double)v);
        }

        internal static JsonData FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonData o = new JsonData();
                    o.EnsureObject();
                    foreach (JsonProperty p in e.EnumerateObject()) o.obj[p.Name] = FromElement(p.Value);
                    return o;
                case JsonValueKind.Array:
                    JsonData a = new JsonData();
                    a.EnsureArray();
                    foreach (JsonElement item in e.EnumerateArray()) a.list.Add(FromElement(item));
                    return a;
                case JsonValueKind.String: return new JsonData(e.GetString());
                case JsonValueKind.True: return new JsonData(true);
                case JsonValueKind.False: return new JsonData(false);
                case JsonValueKind.Number:
                    int i;
                    long l;
                    if (e.TryGetInt32(out i)) return new JsonData(i);
                    if (e.TryGetInt64(out l)) return new JsonData(l);
                    return new JsonData(e.GetDouble());
                default: return null;
            }
        }

        // ---- conversions ----

        public static implicit operator JsonData(string v) { return v == null ? null : new JsonData(v); }
        public static implicit operator JsonData(int v) { return new JsonData(v); }
        public static implicit operator JsonData(long v) { return new JsonData(v); }
        public static implicit operator JsonData(double v) { return new JsonData(v); }
        public static implicit operator JsonData(bool v) { return new JsonData(v); }

        public static explicit operator string(JsonData d)
        {
            if (d == null) return null;
            if (d.value is string) return (string)d.value;
            throw new InvalidCastException("JsonData: not a string");
        }

        /// <summary>
        /// Any stored number converts to int, long or double here, and Convert.ToInt32 rounds a
        /// double. LitJson throws InvalidCastException when the stored kind doesn't match, such as
        /// a double node cast to int or an int node cast to double.
        /// </summary>
        public static explicit operator int(JsonData d) { return Convert.ToInt32(d.Number(), CultureInfo.InvariantCulture); }
        public static explicit operator long(JsonData d) { return Convert.ToInt64(d.Number(), CultureInfo.InvariantCulture); }
        public static explicit operator double(JsonData d) { return Convert.ToDouble(d.Number(), CultureInfo.InvariantCulture); }

        public static explicit operator bool(JsonData d)
        {
            if (d.value is bool) return (bool)d.value;
            throw new InvalidCastException("JsonData: not a bool");
        }

        object Number()
        {
            if (value is int || value is long || value is double) return value;
            throw new InvalidCastException("JsonData: not a number");
        }

        // ---- IDictionary (for code that casts to it, e.g. ((IDictionary)data).Contains("key")) ----

        IDictionary Dict { get { return EnsureObject(); } }

        bool IDictionary.Contains(object key) { return Dict.Contains(key); }
        void IDictionary.Add(object key, object v) { this[(string)key] = ToData(v); }
        void IDictionary.Remove(object key) { Dict.Remove(key); }
        object IDictionary.this[object key] { get { return this[(string)key]; } set { this[(string)key] = ToData(value); } }
        ICollection IDictionary.Keys { get { return Dict.Keys; } }
        ICollection IDictionary.Values { get { return Dict.Values; } }
        bool IDictionary.IsFixedSize { get { return false; } }
        bool IDictionary.IsReadOnly { get { return false; } }
        IDictionaryEnumerator IDictionary.GetEnumerator() { return Dict.GetEnumerator(); }
        void ICollection.CopyTo(Array array, int index) { Dict.CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (list != null) return list.GetEnumerator();
            return Dict.GetEnumerator();
        }

        static JsonData ToData(object v)
        {
            if (v == null || v is JsonData) return (JsonData)v;
            return JsonMapper.ToObject(JsonMapper.ToJson(v));
        }
    }
}
