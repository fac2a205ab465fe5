using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.Utilities.Extensions;
using Sap.Plc.Utilities.Reflection;

namespace Sap.Plc.DataModel.Services
{
    public static class MetadataAttributeParser
    {
        private static readonly ConcurrentDictionary<Type, Dictionary<string, PlcPropertyMetadata>> ParsedTypeCache = new ConcurrentDictionary<Type, Dictionary<string, PlcPropertyMetadata>>();
        private static readonly ConcurrentDictionary<string, CustomPathInfo> PathInfoCache = new ConcurrentDictionary<string, CustomPathInfo>(); 
        private static readonly ConcurrentDictionary<Type, Dictionary<string, MetadataAttribute>> MetadataAttributePropertyCache = new ConcurrentDictionary<Type, Dictionary<string, MetadataAttribute>>();
        private static readonly HashSet<Type> AnnotatedTypesCache = new HashSet<Type>();

        /// <summary>
        /// Generates a dictionary containing parsed paths for propertyMetadata mapped by their respective types.
        /// </summary>
        /// <param name="assembly">The assembly that will be parsed.</param>
        /// <returns>A dictionary that maps Type/IEnumerable{PlcPropertyMetadata}.</returns>
        internal static Dictionary<Type, Dictionary<string, PlcPropertyMetadata>> GetMetadataPathsForAnnotatedTypes(Assembly assembly)
        {
            assembly.ThrowIfNull(nameof(assembly));

            // The set is only read or changed under its lock, as other threads may scan or read it.
            lock (AnnotatedTypesCache)
            {
                // HashSet ignores duplicates, so scanning the same assembly twice adds nothing new.
                AnnotatedTypesCache.AddRange(GetAnnotatedTypes(assembly));

                // This loops over every type cached so far, including those from earlier assemblies.
                // Types already parsed come straight from ParsedTypeCache.
                foreach (var type in AnnotatedTypesCache)
                {
                    GetMetadataPathFromType(type);
                }
            }

            // This returns a copy, so callers can change the result without touching the cache.
            return new Dictionary<Type, Dictionary<string, PlcPropertyMetadata>>(ParsedTypeCache);
        }

        /// <summary>
        /// Gets the data paths for provided type.
        /// </summary>
        /// <param name="annotatedType">Type of the object.</param>
        /// <returns>A IEnumerable{PlcPropertyMetadata} containing the parsed paths and respective binding paths.</returns>
        internal static Dictionary<string, PlcPropertyMetadata> GetMetadataPathFromType(Type annotatedType)
        {
            annotatedType.ThrowIfNull(nameof(annotatedType));

            if (ParsedTypeCache.TryGetValue(annotatedType, out var paths))
            {
                return paths;
            }

            // A fresh visited list and an empty context make the type its own root. Paths start at
            // its class annotation and InitialType points to it.
            var result = ParseAnnotationsRecursive(annotatedType, annotatedType, new List<Type>(), new AttributeParserContext());

            // If another caller stored this type first, the cached value stays, but this call
            // still returns its own result.
            ParsedTypeCache.TryAdd(annotatedType, result);

            return result;
        }

        private class AttributeParserContext
        {
            public string ClassAnnotationPath { get; private set; }
            public string ClassPropertyAnnotationPath { get; private set; }
            public string BindingPath { get; private set; }
            public Type InitialType { get; set; }

            private AttributeParserContext Clone()
            {
                return MemberwiseClone() as AttributeParserContext;
            }

            internal AttributeParserContext CreateCopyAndAddClassAnnotationPath(MetadataAttributeInfo classAttributeInfo)
            {
                var copy = Clone();

                if (string.IsNullOrEmpty(copy.ClassPropertyAnnotationPath))
                {
                    ClassPropertyAnnotationPath = classAttributeInfo.AttributeDefinition;
                }
                else
                {
                    ClassPropertyAnnotationPath = CreatePath(copy.ClassPropertyAnnotationPath, classAttributeInfo.AttributeDefinition);
                }

                // The class path is a dot-joined chain of class annotations from the root. For
                // example "ITEM" followed by "PRICE_INFO" gives "ITEM.PRICE_INFO".
                if (string.IsNullOrEmpty(copy.ClassAnnotationPath))
                {
                    copy.ClassAnnotationPath = classAttributeInfo.AttributeDefinition;
                }
                else
                {
                    copy.ClassAnnotationPath = CreatePath(copy.ClassAnnotationPath, classAttributeInfo.AttributeDefinition);
                }

                return copy;
            }

            internal AttributeParserContext AddPrimitiveProperty(MetadataAttributeInfo attribute)
            {
                var copy = Clone();

                // With no property path yet, the property annotation is appended to the class
                // path. For example "ITEM" plus "PRICE" gives "ITEM.PRICE".
                if (string.IsNullOrEmpty(copy.ClassPropertyAnnotationPath))
                {
                    copy.ClassPropertyAnnotationPath = CreatePath(copy.ClassAnnotationPath, attribute.AttributeDefinition);
                }
                else
                {
                    copy.ClassPropertyAnnotationPath = CreatePath(copy.ClassPropertyAnnotationPath, attribute.AttributeDefinition);
                }

                // The binding path uses CLR property names, not annotations. For example "Header"
                // followed by "Name" gives "Header.Name".
                if (string.IsNullOrEmpty(copy.BindingPath))
                {
                    copy.BindingPath = attribute.Name;
                }
                else
                {
                    copy.BindingPath = CreatePath(copy.BindingPath, attribute.Name);
                }

                return copy;
            }

            private string CreatePath(string oldPath, string addPath)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", oldPath, addPath);
            }
        }

        public static System.Type GetTypeByPath(string dataBasePath)
        {
            dataBasePath.ThrowIfNull(nameof(dataBasePath));
            // "ITEM.PRICE" gives the root "ITEM". A path with no dot is used whole.
            var indexOfFirstDot = dataBasePath.IndexOf('.');
            var objectRootAnnotation = indexOfFirstDot == -1 ? dataBasePath : dataBasePath.Remove(indexOfFirstDot);

            // Only types already in the attribute cache are searched, and the first class
            // annotation that matches without regard to case wins. The result is null if none
            // match.
            foreach (var keyValuePair in MetadataAttributePropertyCache)
            {
                if (GetAnnotationForClass(keyValuePair.Key).Equals(objectRootAnnotation, StringComparison.OrdinalIgnoreCase))
                {
                    return GetAnnotatedBaseType(GetAnnotatedConcreteType(keyValuePair.Key));
                }
            }

            return null;
        }

        public static IEnumerable<CustomPathInfo> GetCustomPathInfo(string databasepath, bool returnReferences = true)
        {
            if (returnReferences)
            {
                // This is a suffix match, so "PRICE" matches both "ITEM.PRICE" and
                // "HEADER.ITEM.PRICE". The query is lazy and reads the cache when it is
                // enumerated.
                return PathInfoCache.Where(kvp => { return kvp.Key.EndsWith(databasepath, StringComparison.OrdinalIgnoreCase); }).Select(kvp => { return kvp.Value; });
            }
            else
            {
                // Only an exact, case-insensitive key match is returned here.
                return PathInfoCache.Where(kvp => { return string.Equals(kvp.Key, databasepath, StringComparison.OrdinalIgnoreCase); }).Select(kvp => { return kvp.Value; });
            }
        }

        /// <summary>
        /// Gets the metadata path for a class and the respective property
        /// </summary>
        /// <param name="property">current property</param>
        /// <param name="modelType">type of the model</param>
        /// <returns>the data path</returns>
        public static string GetMetadataPathForProperty(PropertyInfo property, Type modelType)
        {
            property.ThrowIfNull(nameof(property));

            var modelClassName = GetAnnotationForClass(modelType);
            var propertyAnnotation = GetAnnotationForProperty(property.DeclaringType, property.Name);

            // If either annotation is missing, the result is an empty string rather than a partial
            // path.
            if (string.IsNullOrWhiteSpace(modelClassName) || string.IsNullOrWhiteSpace(propertyAnnotation))
            {
                return string.Empty;
            }

            // For example "Item" and "Price" give "ITEM.PRICE".
            return (modelClassName + "." + propertyAnnotation).ToUpperInvariant();
        }

        /// <summary>
        /// Gets the metadata path for a columnId
        /// </summary>
        /// <param name="propertyColumnId">current columnId</param>
        /// <param name="modelType">type of the model</param>
        /// <returns>the data path</returns>
        public static string GetMetadataPathForColumnId(string propertyColumnId, Type modelType)
        {
            propertyColumnId.ThrowIfNull(nameof(propertyColumnId));

            var modelClassName = GetAnnotationForClass(modelType);

            if (string.IsNullOrWhiteSpace(modelClassName))
            {
                return string.Empty;
            }

            // The column id is appended exactly as given and then upper-cased with the class
            // annotation, e.g. "Item" and "Cost" give "ITEM.COST".
            return (modelClassName + "." + propertyColumnId).ToUpperInvariant();
        }

        /// <summary>
        /// Gets the PropertyInfo for a databinding path
        /// </summary>
        /// <param name="metadataAttributeAnnotationName">the metadataannotation in the property or in the class</param>
        /// <param name="modelType">type of the model</param>
        /// <returns>the propertyInfo</returns>
        public static PropertyInfo GetPropertyInfoForAnnotation(string metadataAttributeAnnotationName, Type modelType)
        {
            modelType.ThrowIfNull(nameof(modelType));

            while (modelType != null)
            {
                // Base types are walked from the most derived upward. The first ordinal,
                // case-sensitive annotation match wins, and the property is looked up by that CLR
                // name.
                if (MetadataAttributePropertyCache.TryGetValue(modelType, out var cachedAttributes))
                {
                    foreach (var keyValuePair in cachedAttributes)
                    {
                        if (keyValuePair.Value.MetadataPropertyName == metadataAttributeAnnotationName)
                        {
                            return modelType.GetPublicProperties().FirstOrDefault(p => p.Name == keyValuePair.Key);
                        }
                    }
                }

                modelType = modelType.BaseType;
            }

            return null;
        }

        /// <summary>
        /// Gets the annotation definition for the model class, along with its name and definition.
        /// </summary>
        /// <param name="modelType">the type of the object</param>
        /// <returns>Name and Definition from a metatdata attribute</returns>
        public static string GetAnnotationForClass(this Type modelType)
        {
            // The class-level attribute is stored under the empty-string key. That key never
            // clashes with a property name.
            var classAttribute = GetMetadataAttributeForProperty(modelType, string.Empty);

            return classAttribute?.MetadataPropertyName ?? string.Empty;
        }

        /// <summary>
        /// Gets the annotation definition for propertyInfo, along with its name and definition.
        /// </summary>
        /// <param name="modelType">the type of the object</param>
        /// <param name="propertyName">metadata bound property name</param>
        /// <returns>Name and Definition from a metatdata attribute</returns>
        public static string GetAnnotationForProperty(Type modelType, string propertyName)
        {
            var attribute = GetMetadataAttributeForProperty(modelType, propertyName);

            return attribute?.MetadataPropertyName ?? string.Empty;
        }

        /// <summary>
        /// Gets the annotation definition for propertyInfo, along with its name and definition.
        /// </summary>
        /// <param name="modelType">the type of the object</param>
        /// <param name="propertyName">metadata bound property name</param>
        /// <returns>Name and Definition from a metatdata attribute</returns>
        public static string GetFilterAliasAnnotationForProperty(Type modelType, string propertyName)
        {
            var attribute = GetMetadataAttributeForMetadataPropertyName(modelType, propertyName);

            if (attribute == null)
            {
                return string.Empty;
            }

            return attribute.FilterAlias;
        }

        /// <summary>
        /// Gets an instance of the MetadataAttribute (Database, FilterAlias, FilterWildCard, etc)...
        /// </summary>
        /// <param name="modelType">the type of the object</param>
        /// <param name="metadataPropertyName">metadata bound property name, eg: "FirstName" of "Person.FirstName".</param>
        /// <returns>MetadataAttribute</returns>
        public static MetadataAttribute GetMetadataAttributeForMetadataPropertyName(Type modelType, string metadataPropertyName)
        {
            modelType.ThrowIfNull(nameof(modelType));
            metadataPropertyName.ThrowIfNull(nameof(metadataPropertyName));

            // An interface is first resolved to an annotated implementing class, so its cached
            // attributes can be found.
            modelType = GetAnnotatedConcreteType(modelType);

            while (modelType != null)
            {
                if (MetadataAttributePropertyCache.TryGetValue(modelType, out var cachedAttributes))
                {
                    var cacheitem = cachedAttributes.FirstOrDefault(v => v.Value.MetadataPropertyName.Equals(metadataPropertyName));

                    // A default KeyValuePair has a null key, so equality with it means nothing was
                    // found.
                    if (!cacheitem.Equals(default(KeyValuePair<string, MetadataAttribute>)))
                    {
                        return cacheitem.Value;
                    }
                }

                modelType = modelType.BaseType;
            }

            return null;
        }

        /// <summary>
        /// Gets an instance of the MetadataAttribute (Database, FilterAlias, FilterWildCard, etc)...
        /// </summary>
        /// <param name="modelType">the type of the object</param>
        /// <param name="propertyName">the property name</param>
        /// <returns>MetadataAttribute</returns>
        public static MetadataAttribute GetMetadataAttributeForProperty(Type modelType, string propertyName)
        {
            modelType.ThrowIfNull(nameof(modelType));
            propertyName.ThrowIfNull(nameof(propertyName));

            modelType = GetAnnotatedConcreteType(modelType);

            while (modelType != null)
            {
                // The nearest type in the hierarchy that has the property name cached wins.
                if (MetadataAttributePropertyCache.TryGetValue(modelType, out var cachedAttributes)
                    && cachedAttributes.TryGetValue(propertyName, out var metadataAttribute))
                {
                    return metadataAttribute;
                }

                modelType = modelType.BaseType;
            }

            return null;
        }

        /// <summary>
        /// Gets the annotations definition for all Properties of a type
        /// </summary>
        /// <param name="modelType">type of the model</param>
        /// <returns>a enumerable of the Metadata attributes</returns>
        public static IEnumerable<MetadataAttribute> GetMetadataAttributesForPropertiesOfClass(this Type modelType)
        {
            modelType.ThrowIfNull(nameof(modelType));

            // This is an iterator method, so the null check and the walk run only when the result
            // is enumerated. Base-type attributes follow those of derived types.
            while (modelType != null)
            {
                if (MetadataAttributePropertyCache.TryGetValue(modelType, out var cachedAttributes))
                {
                    foreach (var keyValuePair in cachedAttributes)
                    {
                        // The empty key holds the class attribute, which is not a property, so it
                        // is skipped.
                        if (keyValuePair.Key != string.Empty)
                        {
                            yield return keyValuePair.Value;
                        }
                    }
                }

                modelType = modelType.BaseType;
            }
        }

        /// <summary>
        /// Gets the concrete annotated type
        /// </summary>
        /// <param name="modelType">Base type</param>
        /// <returns>Null or an annoted base type concreted by all derived annoated types</returns>
        public static Type GetAnnotatedConcreteType(Type modelType)
        {
            if (modelType.IsInterface)
            {
                lock (AnnotatedTypesCache)
                {
                    // The interface seed is replaced by the first implementer. After that, the current
                    // candidate is kept only while the next one derives from it.
                    var concreteType = AnnotatedTypesCache
                        .Where(modelType.IsAssignableFrom)
                        .Aggregate(modelType, (candidate1, candidate2) => candidate2.IsSubclassOf(candidate1) ? candidate1 : candidate2);

                    // The found class is returned only when its base no longer implements the
                    // interface. If not, or if there is no annotated implementer, the interface itself
                    // comes back.
                    if (!modelType.IsAssignableFrom(concreteType.BaseType))
                    {
                        return concreteType;
                    }
                }
            }

            return modelType;
        }

        /// <summary>
        /// Gets all classes that are marked with a MetadataAttribute
        /// </summary>
        /// <param name="assembly">assembly from which type will be taken</param>
        /// <returns>Enumerable of types</returns>
        private static IEnumerable<Type> GetAnnotatedTypes(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                // With inherit set to true, classes that only derive from an annotated class also
                // count as annotated.
                if (type.GetCustomAttributes(typeof(MetadataAttribute), true).Length > 0)
                {
                    yield return type;
                }
            }
        }

        /// <summary>
        /// Generates the data paths and binding paths for a type.
        /// </summary>
        /// <param name="annotatedType">the type from which the paths shall be generated</param>
        /// <param name="initialType">mostly equals the annotated type, but if the type derives from plcobject the initial type needs to be cached</param>
        /// <param name="parsedTypes">list on all types that are parsed</param>
        /// <param name="parserContext">the context of the attribute parser</param>
        /// <returns>a enumerable of PlcPropertyMetadata</returns>
        private static Dictionary<string, PlcPropertyMetadata> ParseAnnotationsRecursive(Type annotatedType, Type initialType, List<Type> parsedTypes, AttributeParserContext parserContext)
        {
            var properties = new Dictionary<string, PlcPropertyMetadata>();
            // The list is copied so that only the ancestors of this branch count as visited. Two
            // sibling properties of the same type are both parsed; a type that contains itself is
            // not.
            var newlyParsedTypes = new List<Type>(parsedTypes);
            CacheParsedType(newlyParsedTypes, annotatedType);

            var classAnnotation = GetClassAnnotation(annotatedType);

            // A type without a class attribute adds no paths and is not recursed into.
            if (classAnnotation.AttributeFound)
            {
                var currentContext = parserContext.CreateCopyAndAddClassAnnotationPath(classAnnotation);
                // InitialType is always the root type, so every registered path records the object
                // it starts from.
                currentContext.InitialType = initialType;
                // The first registration of a class path wins. Later types reaching the same path
                // do not replace its owner.
                RegisterCustomPathInfo(currentContext);
                properties.AddRange(ParseAnnotatedPrimitiveProperties(annotatedType, currentContext));
                properties.AddRange(ParseAnnotatedComplexProperties(annotatedType, initialType, newlyParsedTypes, currentContext));
            }

            return properties;
        }

        /// <summary>
        /// Register all paths for a root type as customPathInfo
        /// </summary>
        /// <param name="currentContext">The current context with aggregated binding- and cdgc- path on the accessor type root</param>
        private static void RegisterCustomPathInfo(AttributeParserContext currentContext)
        {
            PathInfoCache.TryAdd(currentContext.ClassAnnotationPath.ToUpperInvariant(), new CustomPathInfo()
            {
                CustomDatabasePath = currentContext.ClassAnnotationPath,
                CustomBindingPath = currentContext.BindingPath,
                OwningType = currentContext.InitialType
            });
        }

        /// <summary>
        /// Parses the annotated primitive properties and return binding paths as a dictionary.
        /// </summary>
        /// <param name="annotatedType">the current acctuall annotated type</param>
        /// <param name="parserContext">path context of the attribute parser with aggregated binding- and cdgc- path</param>
        /// <returns>Dictionary of directly annotated properties of an class as Dictionaries of metadatapath / PlcPropertyMetadata</returns>
        private static Dictionary<string, PlcPropertyMetadata> ParseAnnotatedPrimitiveProperties(Type annotatedType, AttributeParserContext parserContext)
        {
            var bindingPaths = new Dictionary<string, PlcPropertyMetadata>();
            var primitiveProperties = GetAnnotatedPrimitiveProperties(annotatedType);

            if (primitiveProperties.FirstOrDefaultNullable() != null)
            {
                bindingPaths.AddRange(GenerateMetadataPath(primitiveProperties, parserContext));
            }

            return bindingPaths;
        }

        /// <summary>
        /// Parses the annotated complex properties and return meatadata paths as a dictionary.
        /// </summary>
        /// <param name="annotatedType">Current Type to parse</param>
        /// <param name="initialType">First parsed type</param>
        /// <param name="parsedTypes">List of parsed types</param>
        /// <param name="parserContext">path context of the attribute parser</param>
        /// <returns>Dictionary of metadata paths mapped by PlcPropertyMetadata</returns>
        private static Dictionary<string, PlcPropertyMetadata> ParseAnnotatedComplexProperties(Type annotatedType, Type initialType, List<Type> parsedTypes, AttributeParserContext parserContext)
        {
            var bindingPaths = new Dictionary<string, PlcPropertyMetadata>();

            if (GetClassAnnotation(annotatedType).AttributeFound)
            {
                var complexProperties = GetAnnotatedComplexProperties(annotatedType);

                foreach (var complexProperty in complexProperties)
                {
                    // Interface-typed properties are resolved to a concrete annotated class before
                    // the cycle check and recursion.
                    var complexPropertyType = GetAnnotatedConcreteType(complexProperty.PropertyType);
                    var propertyAnnotation = GetPropertyAnnotation(complexProperty);
                    var isCircularReference = IsCircularReference(parsedTypes, complexPropertyType);

                    // A type already on the current chain is skipped unless its property allows
                    // the cycle and CyclePath matches the class path here. This is what stops the
                    // recursion from running forever on self-referencing models.
                    if (isCircularReference && !IsCycleAllowed(propertyAnnotation.Attribute, parserContext))
                    {
                        continue;
                    }

                    // Workaround for building dictionary correctly
                    if (typeof(UnitOfMeasure).Equals(complexPropertyType) || typeof(Currency).Equals(complexPropertyType))
                    {
                        bindingPaths.AddRange(GenerateMetadataPathForProperty(complexProperty, parserContext));
                    }

                    // The complex property's annotation and name extend the paths before its own
                    // type is parsed.
                    var complexPropertyContext = parserContext.AddPrimitiveProperty(propertyAnnotation);
                    bindingPaths.AddRange(ParseAnnotationsRecursive(complexPropertyType, initialType, parsedTypes, complexPropertyContext));
                }
            }

            return bindingPaths;
        }

        /// <summary>
        /// Caches the parsed types.
        /// </summary>
        /// <param name="parsedTypes">list in which types that were parsed will be cached</param>
        /// <param name="newType">Current type</param>
        private static void CacheParsedType(List<Type> parsedTypes, Type newType)
        {
            if (parsedTypes != null && !parsedTypes.Contains(newType))
            {
                parsedTypes.Add(newType);
            }

            // If a type is parsed before any assembly scan, its assembly's annotated types are
            // loaded here on first use.
            lock (AnnotatedTypesCache)
            {
                if (AnnotatedTypesCache.Count == 0)
                {
                    AnnotatedTypesCache.AddRange(GetAnnotatedTypes(newType.Assembly));
                }
            }
        }

        /// <summary>
        /// Checks wether a circular reference exists
        /// </summary>
        /// <param name="parsedTypes">list with already parsed types</param>
        /// <param name="currentType">type to be checked</param>
        /// <returns>true or false</returns>
        private static bool IsCircularReference(List<Type> parsedTypes, Type currentType)
        {
            return parsedTypes != null && parsedTypes.Contains(currentType);
        }

        /// <summary>
        /// Returns if it is a specific circular reference
        /// </summary>
        /// <param name="propertyAttribute">Current property attribute with cycle information</param>
        /// <param name="context">Context Object</param>
        /// <returns>If there is a circular reference or not</returns>
        private static bool IsCycleAllowed(MetadataAttribute propertyAttribute, AttributeParserContext context)
        {
            if (propertyAttribute.AllowCycle && context.ClassAnnotationPath.Equals(propertyAttribute.CyclePath, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        private static IEnumerable<PropertyInfo> GetAnnotatedPrimitiveProperties(Type annotatedType)
        {
            // Properties whose type is not IMetadataEnrichedObject are leaves and map directly to
            // one path.
            return annotatedType.GetPublicProperties().Where(prop => Attribute.IsDefined(prop, typeof(MetadataAttribute)) && !typeof(IMetadataEnrichedObject).IsAssignableFrom(prop.PropertyType));
        }

        private static IEnumerable<PropertyInfo> GetAnnotatedComplexProperties(Type annotatedType)
        {
            // Properties of IMetadataEnrichedObject type are recursed into as nested objects.
            return annotatedType.GetPublicProperties().Where(prop => Attribute.IsDefined(prop, typeof(MetadataAttribute)) && typeof(IMetadataEnrichedObject).IsAssignableFrom(prop.PropertyType));
        }

        private static MetadataAttributeInfo GetClassAnnotation(Type annotatedType)
        {
            // GetOrAdd leaves an entry even for unannotated types, so the cache can hold types
            // with empty dictionaries.
            var cachedAttributes = MetadataAttributePropertyCache.GetOrAdd(annotatedType, new Dictionary<string, MetadataAttribute>());

            if (!cachedAttributes.ContainsKey(string.Empty))
            {
                // Class attributes are inherited from base classes; property attributes below are
                // read with inherit set to false.
                var attributeOnClass = annotatedType.GetCustomAttribute<MetadataAttribute>(inherit: true);

                // A cached dictionary is never changed, as other threads may read it: a copy with
                // the new entry replaces it.
                if (attributeOnClass != null)
                {
                    cachedAttributes = MetadataAttributePropertyCache.AddOrUpdate(annotatedType, new Dictionary<string, MetadataAttribute> { [string.Empty] = attributeOnClass },
                        (type, cached) => new Dictionary<string, MetadataAttribute>(cached) { [string.Empty] = attributeOnClass });
                }
            }

            var result = new MetadataAttributeInfo();

            cachedAttributes.TryGetValue(string.Empty, out var atr);

            if (atr != null)
            {
                // Name is the CLR type name, while AttributeDefinition is the annotation used in
                // database paths.
                result.Name = annotatedType.Name;
                result.AttributeDefinition = atr.MetadataPropertyName;
            }

            return result;
        }

        private static MetadataAttributeInfo GetPropertyAnnotation(PropertyInfo property)
        {
            var cachedAttributes = MetadataAttributePropertyCache.GetOrAdd(property.DeclaringType, new Dictionary<string, MetadataAttribute>());

            if (!cachedAttributes.ContainsKey(property.Name))
            {
                // Only an attribute found on the property itself is cached. A property without one
                // yields an empty info whose fields are left at their defaults.
                var attributeOnProperty = property.GetCustomAttribute<MetadataAttribute>(inherit: false);

                if (attributeOnProperty != null && !string.IsNullOrEmpty(property.Name))
                {
                    cachedAttributes = MetadataAttributePropertyCache.AddOrUpdate(property.DeclaringType, new Dictionary<string, MetadataAttribute> { [property.Name] = attributeOnProperty },
                        (type, cached) => new Dictionary<string, MetadataAttribute>(cached) { [property.Name] = attributeOnProperty });
                }
            }

            var result = new MetadataAttributeInfo();
            cachedAttributes.TryGetValue(property.Name, out var atr);

            if (atr != null)
            {
                result.Name = property.Name;
                result.AttributeDefinition = atr.MetadataPropertyName;
                result.Attribute = atr;
            }

            return result;
        }

        /// <summary>
        /// Generates the metadataPath on a given property.
        /// </summary>
        /// <param name="annotatedProperties">the properties holding MetadataPaths</param>
        /// <param name="parserContext">path context of the attribute parser</param>
        /// <returns>Enumerable of MetadataPath</returns>
        private static Dictionary<string, PlcPropertyMetadata> GenerateMetadataPath(IEnumerable<PropertyInfo> annotatedProperties, AttributeParserContext parserContext)
        {
            var bindingPath = new Dictionary<string, PlcPropertyMetadata>();

            foreach (var annotatedProperty in annotatedProperties)
            {
                bindingPath.AddRange(GenerateMetadataPathForProperty(annotatedProperty, parserContext));
            }

            return bindingPath;
        }

        private static Dictionary<string, PlcPropertyMetadata> GenerateMetadataPathForProperty(PropertyInfo property, AttributeParserContext parserContext)
        {
            var bindingPath = new Dictionary<string, PlcPropertyMetadata>();

            var attributeInfo = GetPropertyAnnotation(property);

            var context = parserContext.AddPrimitiveProperty(attributeInfo);
            var propertyType = property.PropertyType;

            if (propertyType.IsGenericType)
            {
                // A generic property records its first type argument, e.g. Nullable<decimal>
                // becomes decimal.
                propertyType = GetFirstGenericType(property.PropertyType);
            }

            // Keys are upper-cased paths such as "ITEM.PRICE". The value pairs the binding path
            // with the property's element type.
            bindingPath.Add(context.ClassPropertyAnnotationPath.ToUpperInvariant(), new PlcPropertyMetadata(context.BindingPath, propertyType));
            return bindingPath;
        }

        private static Type GetFirstGenericType(Type propertyType)
        {
            return propertyType.GetGenericArguments().FirstOrDefault();
        }

        /// <summary>
        /// Gets the concrete annotated type
        /// </summary>
        /// <param name="modelType">Derived type</param>
        /// <returns>Returns the base type of an plc object</returns>
        /// <remarks>
        /// as all plc-objects inherit from a plc baseobject, we filter all plc asigantable types and return the base clas of the current type
        /// </remarks>
        private static Type GetAnnotatedBaseType(Type modelType)
        {
            // For a concrete class, the candidates are the annotated types it can be assigned to.
            // A candidate is kept only while the next one derives from it.
            if (modelType.IsClass && modelType.IsAbstract == false)
            {
                lock (AnnotatedTypesCache)
                {
                    return AnnotatedTypesCache
                      .Where(t => t.IsAssignableFrom(modelType))
                      .Aggregate(modelType, (candidate1, candidate2) => candidate2.IsSubclassOf(candidate1) ? candidate1 : candidate2);
                }
            }

            return modelType;
        }

        /// <summary>
        /// Every cache is emptied, so the next call scans and parses everything again.
        /// </summary>
        internal static void ClearCachesForTests()
        {
            lock (AnnotatedTypesCache)
            {
                AnnotatedTypesCache.Clear();
            }
            ParsedTypeCache.Clear();
            PathInfoCache.Clear(); 
            MetadataAttributePropertyCache.Clear();
        }
    }
}
