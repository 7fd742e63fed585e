/*
 * Copies any object by writing it to JSON and reading it back, using the shared converters so
 * engine structs survive the trip.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SeltaVel.Core.JsonPlus.Converters;

namespace SeltaVel.Core.JsonPlus
{
    public static class DeepCopyExtensions
    {
        /// <summary>
        /// A deep copy made by writing obj to JSON and reading it back.
        /// </summary>
        public static T UseJsonToDeepCopy<T>(this T obj, PreserveReferencesHandling referenceHandling)
        {
            // Auto type names bring derived objects in base-typed members back as their own type;
            // referenceHandling decides whether shared references stay shared.
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                PreserveReferencesHandling = referenceHandling,
                Converters = new List<JsonConverter>(JsonConverters.Converters)
            };
            // Members marked JsonIgnore are not written, so the copy has their default values.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj, typeof(T), settings), settings);
        }
    }
}
