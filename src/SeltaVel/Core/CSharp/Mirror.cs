using System;
using System.Collections.Generic;

namespace SeltaVel.Core.CSharp
{
    /// <summary>
    /// Reflection helpers.
    /// </summary>
    public static class Mirror
    {
        /// <summary>
        /// One new instance of every concrete class with a public parameterless constructor that implements T,
        /// taken from every loaded assembly (the game's and the loaded plugins').
        /// </summary>
        public static IEnumerable<T> ConstructAllOfInterface<T>()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetLoadableTypes(out bool _))
                {
                    if (typeof(T).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters &&
                        type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        yield return (T)Activator.CreateInstance(type);
                    }
                }
            }
        }
    }
}
