// Plain stand-in for the Unity engine (UnityEngine): Object, the base of engine objects, with Unity's "destroyed equals null". Nothing is rendered.
namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private readonly int _id = ++_nextId;
        private string _name = "";
        private bool _destroyed;

        public virtual string name
        {
            get => _name;
            set => _name = value ?? "";
        }

        internal bool IsAlive => !_destroyed;

        // Destroyed at once.
        public static void Destroy(Object obj)
        {
            if (obj is null || obj._destroyed)
            {
                return;
            }
            obj._destroyed = true;
            obj.OnDestroyed();
        }

        // There are no scenes here, so no scene change to keep an object through.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // What destroying this object also ends (components, children).
        internal virtual void OnDestroyed()
        {
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a._destroyed;
            bool bNull = b is null || b._destroyed;
            if (a is null || b is null)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && _destroyed;
        public override int GetHashCode() => _id;
    }
}
