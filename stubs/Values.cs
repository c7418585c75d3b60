// Stand-in for Unity's value types and small services (vectors, colour, Mathf, Random, Time, Debug, Application,
// JsonUtility) and the attributes the scripts carry, since Unity cannot be had here.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator /(Vector2 v, float d) => new Vector2(v.x / d, v.y / d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    /// <summary>
    /// Lerp does not clamp t here, unlike Unity's Vector3.Lerp, which clamps it to the range 0 to
    /// 1.
    /// </summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a * (1 - t) + b * t;
}

public record struct Vector4(float x, float y, float z, float w);

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new Color(1, 1, 1, 1);
}

public static class Mathf
{
    public static int Min(int a, int b) => Math.Min(a, b);
    public static float Min(params float[] values) => values.Min();
    public static float Max(float a, float b) => Math.Max(a, b);
}

public static class Random
{
    static System.Random sRandom = new System.Random();
    /// <summary>
    /// This gives values in [0, 1), while Unity's Random.value can also return 1.
    /// </summary>
    public static float value => (float)sRandom.NextDouble();
    public static int Range(int minInclusive, int maxExclusive) => sRandom.Next(minInclusive, maxExclusive);
    public static void InitState(int seed) => sRandom = new System.Random(seed);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogError(object message) => Console.Error.WriteLine(message);
}

public static class Application
{
    static string sDataPath;
    /// <summary>
    /// Always false here, unlike Unity, which returns true when running inside the Editor.
    /// </summary>
    public static bool isEditor => false;
    public static string persistentDataPath => sDataPath ??= Directory.CreateTempSubdirectory("persistent").FullName;
}

public static class JsonUtility
{
    static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions { IncludeFields = true, Converters = { new NameConverter() } };

    public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), sOptions);

    // A reference to a Unity object, also behind an interface-typed field, is written as the object's name.
    class NameConverter : JsonConverter<object>
    {
        public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t) || t.IsInterface;
        public override object Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions options) => throw new NotSupportedException();

        public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
            if (value is Object o) writer.WriteStringValue(o.name);
            else JsonSerializer.Serialize(writer, value, value.GetType(), options);
        }
    }
}

/// <summary>
/// These attributes drop their arguments, unlike Unity's, which keep them in public fields.
/// </summary>
public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
public class HideInInspector : Attribute { }
public class ExecuteInEditMode : Attribute { }
public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class RequireComponent : Attribute
{
    internal Type mType;
    public RequireComponent(Type requiredComponent) { mType = requiredComponent; }
}
