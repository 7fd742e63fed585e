using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SeltaVel.Core.CSharp
{
    public static class AssemblyLoadExtensions
    {
        /// <summary>
        /// The types of the assembly that could be loaded. hadProblems is true when some types failed to load.
        /// </summary>
        public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly, out bool hadProblems)
        {
            try
            {
                hadProblems = false;
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                hadProblems = true;
                // Types has null entries for the types that failed to load, and these are left
                // out.
                return e.Types.Where(t => t != null);
            }
        }
    }
}
