// Plain stand-in for the Unity engine (UnityEngine): ScriptableObject, a data asset. Nothing is rendered.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        // A new instance with its fields at their defaults; its Awake and OnEnable run as in Unity.
        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = "";
            EngineFrame.CallMessage(instance, "Awake");
            EngineFrame.CallMessage(instance, "OnEnable");
            return instance;
        }
    }
}
