using System;
using System.Collections.Concurrent;

namespace SeltaVel.PlayerProfiles
{
    /// <summary>
    /// The player's profile settings, one module of each type.
    /// </summary>
    public class ProfileManager
    {
        private static ProfileManager _instance;

        private readonly ConcurrentDictionary<Type, object> _modules = new ConcurrentDictionary<Type, object>();

        public static ProfileManager Instance => _instance ?? (_instance = new ProfileManager());

        /// <summary>
        /// The settings module of type T (made with its defaults on first use).
        /// </summary>
        public T GetModule<T>() where T : new()
        {
            return (T)_modules.GetOrAdd(typeof(T), _ => new T());
        }
    }
}
