using Newtonsoft.Json;

namespace SeltaVel.Core.JsonPlus.Converters
{
    /// <summary>
    /// Converters writing the engine's structs and Vector3i as plain x/y/z(/w) and r/g/b/a objects.
    /// </summary>
    public static class JsonConverters
    {
        public static JsonConverter[] Converters { get; } =
        {
            new Vector3Converter(),
            new QuaternionConverter(),
            new ColorConverter(),
            new Vector3iConverter()
        };
    }
}
