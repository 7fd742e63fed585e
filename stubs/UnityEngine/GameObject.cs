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
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineFrame.Register(behaviour);
            }
            return component;
        }

        /// <summary>
        /// In this stub a type that is neither a component nor an interface gives default, unlike
        /// Unity, which throws an ArgumentException.
        /// </summary>
        public T GetComponent<T>() => _components.Where(c => c.IsAlive).OfType<T>().FirstOrDefault();

        internal void RemoveComponent(Component component) => _components.Remove(component);

        internal override void OnDestroyed()
        {
            foreach (Transform child in transform.Children.ToList())
            {
                Destroy(child.gameObject);
            }
            foreach (Component component in _components.ToList())
            {
                Destroy(component);
            }
            transform.SetParent(null, false);
        }
    }
}
