using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MilaLia.Core.Extensions
{
    public static class Assemblies
    {
        /// <summary>
        /// The classes of the assembly that implement the interface and can be created (not
        /// abstract, not open generic).
        /// </summary>
        public static IEnumerable<Type> GetImplementors(this Assembly assembly, Type interfaceType)
        {
            return assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && interfaceType.IsAssignableFrom(t));
        }
    }
}
