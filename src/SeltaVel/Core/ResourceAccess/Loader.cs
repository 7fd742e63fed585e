using System;

namespace SeltaVel.Core.ResourceAccess
{
    /// <summary>
    /// Loads a resource the first time it is asked for and keeps it.
    /// </summary>
    public class Loader<T>
    {
        private readonly Lazy<T> _resource;

        public Loader(Func<T> fnLoad)
        {
            _resource = new Lazy<T>(fnLoad);
        }

        public T Get()
        {
            return _resource.Value;
        }
    }
}
