// Plain stand-in for the Unity engine (UnityEngine): ScriptableObject, a data asset. Nothing is rendered.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        // A new instance with its fields at their defaults.
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }
}
