using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Sap.Plc.Utilities.Reflection
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Gets the public instance properties of the type; for an interface, those of the
        /// interfaces it extends as well.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetPublicProperties(this Type type)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            if (!type.IsInterface)
            {
                return type.GetProperties(flags);
            }

            return new[] { type }.Concat(type.GetInterfaces()).SelectMany(i => i.GetProperties(flags));
        }
    }
}
