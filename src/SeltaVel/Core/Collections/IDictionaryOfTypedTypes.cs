namespace SeltaVel.Core.Collections
{
    /// <summary>
    /// A registry holding one item per type, keyed by the item's type.
    /// </summary>
    public interface IDictionaryOfTypedTypes<T>
    {
        void Add(T item);

        TT Get<TT>() where TT : T;
    }
}
