/*
 * Creates mod classes from a class name or Type and falls back to a default type when none is
 * given or the name is not found.
 */
using System;
using SeltaVel.Core.Logger;
using SeltaVel.Modding;

namespace SeltaVel.Modding.Helper {
	public static class Helper {
		public static T ConstructModClass<T, TDefault>(string className) where TDefault : class, T, new() {
			if (string.IsNullOrEmpty(className)) {
				return new TDefault();
			}
			Type type;
			// An unknown name is logged and replaced by the default rather than raising an error.
			if (!PluginLoader.Instance.Classes.AllTypes.TryGetValue(className, out type)) {
				AdvLogger.LogWarning("Could not find class " + className + " so using default!", LogOptions.AllowDuplicates | LogOptions.LogToFile | LogOptions.LogImmediately);
				return new TDefault();
			}
			return (T)Activator.CreateInstance(type);
		}

		public static T ConstructModClass<T, TDefault>(Type theClass) where TDefault : class, T, new() {
			if (theClass == null) {
				return new TDefault();
			}
			// The type needs a public parameterless constructor and must be assignable to T, or
			// the call or the cast throws.
			return (T)Activator.CreateInstance(theClass);
		}
	}
}
