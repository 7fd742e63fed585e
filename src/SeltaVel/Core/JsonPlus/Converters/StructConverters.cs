/*
 * Json.NET converters that write Vector3, Quaternion, Color and Vector3i as small objects with
 * named components and read them back by those names. Each ReadJson loads the whole object first,
 * so the order of keys does not matter and keys it does not read are ignored.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeltaVel.Core.Types;
using UnityEngine;

namespace SeltaVel.Core.JsonPlus.Converters
{
    public class Vector3Converter : JsonConverter<Vector3>
    {
        public override void WriteJson(JsonWriter writer, Vector3 value, JsonSerializer serializer)
        {
            // For example, Vector3(1, 2, 3) is written as {"x":1,"y":2,"z":3}.
            new JObject { ["x"] = value.x, ["y"] = value.y, ["z"] = value.z }.WriteTo(writer);
        }

        public override Vector3 ReadJson(JsonReader reader, Type objectType, Vector3 existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var json = JObject.Load(reader);
            // JObject.Load consumes the whole object, leaving the reader past it as Json.NET
            // expects of a converter.
            return new Vector3((float)json["x"], (float)json["y"], (float)json["z"]);
        }
    }

    public class QuaternionConverter : JsonConverter<Quaternion>
    {
        public override void WriteJson(JsonWriter writer, Quaternion value, JsonSerializer serializer)
        {
            // All four components are stored, so a rotation comes back exactly as written, not
            // rebuilt from angles.
            new JObject { ["x"] = value.x, ["y"] = value.y, ["z"] = value.z, ["w"] = value.w }.WriteTo(writer);
        }

        public override Quaternion ReadJson(JsonReader reader, Type objectType, Quaternion existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var json = JObject.Load(reader);
            return new Quaternion((float)json["x"], (float)json["y"], (float)json["z"], (float)json["w"]);
        }
    }

    public class ColorConverter : JsonConverter<Color>
    {
        public override void WriteJson(JsonWriter writer, Color value, JsonSerializer serializer)
        {
            // Alpha is written too, so transparency survives the round trip.
            new JObject { ["r"] = value.r, ["g"] = value.g, ["b"] = value.b, ["a"] = value.a }.WriteTo(writer);
        }

        public override Color ReadJson(JsonReader reader, Type objectType, Color existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var json = JObject.Load(reader);
            return new Color((float)json["r"], (float)json["g"], (float)json["b"], (float)json["a"]);
        }
    }

    public class Vector3iConverter : JsonConverter<Vector3i>
    {
        public override void WriteJson(JsonWriter writer, Vector3i value, JsonSerializer serializer)
        {
            new JObject { ["x"] = value.x, ["y"] = value.y, ["z"] = value.z }.WriteTo(writer);
        }

        public override Vector3i ReadJson(JsonReader reader, Type objectType, Vector3i existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var json = JObject.Load(reader);
            // Components are read as ints, matching the integer constructor.
            return new Vector3i((int)json["x"], (int)json["y"], (int)json["z"]);
        }
    }
}
