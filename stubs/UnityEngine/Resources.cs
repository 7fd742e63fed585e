// Plain stand-in for the Unity engine (UnityEngine): Resources, AsyncOperation and ResourceRequest. There are no packed resources here.
using System;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        // A ScriptableObject type gives a new default instance named after the path (a blank placeholder); other assets: null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance) || systemTypeInstance.IsAbstract)
            {
                return null;
            }
            ScriptableObject instance = ScriptableObject.CreateInstance(systemTypeInstance);
            instance.name = System.IO.Path.GetFileName(path);
            return instance;
        }

        // Done at once.
        public static ResourceRequest LoadAsync<T>(string path) where T : Object =>
            new ResourceRequest { asset = Load(path, typeof(T)), isDone = true };

        // Frees a loaded asset.
        public static void UnloadAsset(Object assetToUnload) => Object.Destroy(assetToUnload);
    }
}
