// Plain stand-in for the Unity engine (UnityEngine): Component. Nothing is rendered.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal override void OnDestroyed()
        {
            gameObject.RemoveComponent(this);
        }
    }
}
