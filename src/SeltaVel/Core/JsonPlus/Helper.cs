using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using SeltaVel.Core.JsonPlus.Converters;

namespace SeltaVel.Core.JsonPlus
{
    /// <summary>
    /// Reads and writes JSON files (the mod files) with Newtonsoft.Json and the engine struct converters.
    /// </summary>
    public static class Helper
    {
        public static void Write(string path, object obj, TypeNameHandling typeNameHandling, Formatting formatting,
            PreserveReferencesHandling referenceHandling = PreserveReferencesHandling.None,
            DefaultValueHandling defaultValueHandling = DefaultValueHandling.Include)
        {
            // A new converter list each time, so the shared JsonConverters.Converters list is
            // never changed.
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = typeNameHandling,
                Formatting = formatting,
                PreserveReferencesHandling = referenceHandling,
                DefaultValueHandling = defaultValueHandling,
                Converters = new List<JsonConverter>(JsonConverters.Converters)
            };
            // Any existing file at path is replaced.
            File.WriteAllText(path, JsonConvert.SerializeObject(obj, settings));
        }

        /// <summary>
        /// Reads the file at path as a T. converters: the converters to use; null means JsonConverters.Converters.
        /// </summary>
        public static T Convert<T>(string path, TypeNameHandling typeNameHandling,
            PreserveReferencesHandling referenceHandling = PreserveReferencesHandling.None, JsonConverter[] converters = null)
        {
            // Read with the same TypeNameHandling and referenceHandling the file was written with,
            // or $type/$id entries are not used.
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = typeNameHandling,
                PreserveReferencesHandling = referenceHandling,
                Converters = new List<JsonConverter>(converters ?? JsonConverters.Converters)
            };
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), settings);
        }
    }
}
