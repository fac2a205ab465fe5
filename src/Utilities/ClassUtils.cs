using System.Reflection;

namespace Sap.Plc.DataModel.Utilities
{
    /// <summary>
    /// Helper class for classes
    /// </summary>
    public static class ClassUtils
    {
        /// <summary>
        /// Constructs an object of type <typeparamref name="T"/> from an object of type <typeparamref name="F"/>.
        /// </summary>
        /// <typeparam name="F">The type to convert from</typeparam>
        /// <typeparam name="T">The type to convert to</typeparam>
        /// <param name="baseClass">The object to convert</param>
        /// <returns></returns>
        public static T ConstructFromBase<F, T>(F baseClass) where T : F, new()
        {
            // Copies writable public instance properties declared on F whose name and type also
            // match on T; read-only ones keep T's defaults. Values are assigned as references, not
            // cloned.
            T converted = new T();
            PropertyInfo[] propertiesOfBaseClass = typeof(F).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo propertyInfo in propertiesOfBaseClass)
            {
                if (propertyInfo.CanWrite)
                {
                    PropertyInfo property = typeof(T).GetProperty(propertyInfo.Name, propertyInfo.PropertyType);
                    if (property != null)
                    {
                        // The getter comes from F's property, so a property that T overrides is
                        // still read from baseClass as F declares it.
                        property.SetValue(converted, propertyInfo.GetValue(baseClass, null), null);
                    }
                }
            }
            return converted;
        }

        /// <summary>
        /// Convert a derived class to the base class
        /// </summary>
        /// <typeparam name="T">The derived class type</typeparam>
        /// <typeparam name="F">The base class type (must inherit from <typeparamref name="T"/>)</typeparam>
        /// <param name="derivedClass">The derived class</param>
        public static F ConstructFromDerived<T, F>(T derivedClass) where F : T, new()
        {
            // Same copy as ConstructFromBase with the roles of the two type arguments swapped:
            // properties of T are copied onto a new F.
            F converted = new F();
            PropertyInfo[] propertiesOfDerivedClass = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo propertyInfo in propertiesOfDerivedClass)
            {
                if (propertyInfo.CanWrite)
                {
                    PropertyInfo property = typeof(F).GetProperty(propertyInfo.Name, propertyInfo.PropertyType);
                    if (property != null)
                    {
                        property.SetValue(converted, propertyInfo.GetValue(derivedClass, null), null);
                    }
                }
            }
            return converted;
        }
    }
}
