namespace SeltaVel.Profiling
{
    /// <summary>
    /// A set of profiles; its single instance adds them to the default collection when first used.
    /// </summary>
    public abstract class AbstractModule<T> where T : AbstractModule<T>, new()
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    var module = new T();
                    module.OnAdd(ProfileCollection.Default);
                    _instance = module;
                }

                return _instance;
            }
        }

        public abstract void OnAdd(IProfileCollection collection);
    }
}
