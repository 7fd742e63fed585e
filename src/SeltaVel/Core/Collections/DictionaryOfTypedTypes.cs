/*
 * Keeps at most one item for each Type key in a dictionary. Add(item) uses the item's runtime type
 * as the key, and Get<TT> looks it up by typeof(TT) and casts the result.
 */
using System;
using System.Collections.Generic;

namespace SeltaVel.Core.Collections
{
    public class DictionaryOfTypedTypes<T> : IDictionaryOfTypedTypes<T>
    {
        private readonly Dictionary<Type, T> _items = new Dictionary<Type, T>();

        public IEnumerable<T> Values => _items.Values;

        public IEnumerable<Type> Keys => _items.Keys;

        public void Add(T item)
        {
            // The key is the runtime type, so an item added this way is found only by Get of its
            // exact class, not of a base type.
            Add(item.GetType(), item);
        }

        public void Add(Type key, T item)
        {
            // Dictionary.Add throws ArgumentException if the key is already present.
            _items.Add(key, item);
        }

        public TT Get<TT>() where TT : T
        {
            // Throws KeyNotFoundException when nothing was added under TT.
            return (TT)_items[typeof(TT)];
        }

        public T Get(Type key)
        {
            return _items[key];
        }

        public void Clear()
        {
            _items.Clear();
        }
    }
}
