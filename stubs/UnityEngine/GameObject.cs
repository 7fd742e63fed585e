// Plain stand-in for the Unity engine (UnityEngine): GameObject, a named holder of components. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineFrame.Register(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() => _components.Where(c => c.IsAlive).OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => _components.Where(c => c.IsAlive).OfType<T>().ToArray();

        // This object's components first, then each child's, depth first; inactive objects only when asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        internal void RemoveComponent(Component component) => _components.Remove(component);

        internal override void OnDestroyed()
        {
            foreach (Transform child in transform.Children.ToList())
            {
                DestroyImmediate(child.gameObject);
            }
            foreach (Component component in _components.ToList())
            {
                DestroyImmediate(component);
            }
            transform.SetParent(null, false);
        }
    }
}
