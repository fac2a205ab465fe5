using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.Common.Utilities.Logger;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Master;
using Sap.Plc.Utilities.Attributes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Sap.Plc.DataModel.Services
{
    /// <summary>
    /// Registry for storing metadata, accessible from everywhere in the application.
    /// </summary>
    public static class MetadataRegistry
    {
        private static readonly ILogger Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static Dictionary<Type, Dictionary<string, PlcPropertyMetadata>> allProperties = new Dictionary<Type, Dictionary<string, PlcPropertyMetadata>>();

        // Cache, to avoid running certain MetadataRegistry operations repeatedly
        private static readonly ConcurrentDictionary<Type, Dictionary<string, PlcPropertyMetadata>> CustomFieldPropertiesCache = new ConcurrentDictionary<Type, Dictionary<string, PlcPropertyMetadata>>();
        private static readonly ConcurrentDictionary<string, List<PlcPropertyMetadata>> ComplexFieldPropertiesCache = new ConcurrentDictionary<string, List<PlcPropertyMetadata>>();

        //Key : Transfer model ItemCategory, Value: Metadata Attribute object for possible contexts.
        private static readonly Dictionary<ItemCategoryTemplate, ItemCategoryMetadataAttributes> itemMetadataAttributes =
            new Dictionary<ItemCategoryTemplate, ItemCategoryMetadataAttributes>();

        //Key : TransferModelType, Value: Attribute Dictionary(Key: DBPath, Value: Metadata Attribute object).
        private static readonly Dictionary<Type, Dictionary<string, PropertyMetadataAttributes>> modelMetadataAttributes =
            new Dictionary<Type, Dictionary<string, PropertyMetadataAttributes>>();

        private static readonly List<SidePanelGroup> groups = new List<SidePanelGroup>();

        /// <summary>
        /// Gets the master data object type dictionary.
        /// </summary>
        /// <value>
        /// The master data object type dictionary.
        /// </value>
        public static Dictionary<string, Type> MasterDataObjectTypeDictionary { get; private set; } = new Dictionary<string, Type>();

        /// <summary>
        /// Gets the master data objects public backend redirect dictionary.
        /// </summary>
        /// <value>
        /// The master data object public backend redirect dictionary.
        /// </value>
        public static Dictionary<string, bool> PublicBackendRedirectDictionary { get; private set; } = new Dictionary<string, bool>();

        /// <summary>
        /// Asynchronously initializes the property metadata for all types in this assembly.
        /// </summary>
        public static async Task Initialize()
        {
            if (allProperties.Count == 0)
            {
                await Task.Run(() => allProperties = MetadataAttributeParser.GetMetadataPathsForAnnotatedTypes(Assembly.GetExecutingAssembly())).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the property metadata for all registered types.
        /// </summary>
        /// <returns>The property metadata for all registered types.</returns>
        public static Dictionary<Type, Dictionary<string, PlcPropertyMetadata>> GetPropertyMetadataForAllTypes()
        {
            return allProperties;
        }

        /// <summary>
        /// Returns the metadata of a field given it's path in the database, its business object, and its name
        /// </summary>
        /// <param name="path">Path in the database to the field. e.g.: ObjectData.AccountAssignment.Component</param>
        /// <param name="businessObject">Business Object the field is member of.</param>
        /// <param name="columnId">Column ID of the field.</param>
        /// <returns>Property metadata for the queried field.</returns>
        public static PlcPropertyMetadata GetPropertyMetadataForDBPath(string path, string businessObject, string columnId)
        {
            path = (path + "." + columnId).ToUpper();
            PlcPropertyMetadata metadata = null;

            // Lookup path in all model types since we don't know which type this path resides in.
            foreach (Dictionary<string, PlcPropertyMetadata> dict in allProperties.Values)
            {
                if (dict.TryGetValue(path, out metadata) && metadata.BusinessObject.Equals(businessObject, StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }

                metadata = null;
            }

            return metadata;
        }

        /// <summary>
        /// Returns the full DB path to a field, given its metadata
        /// </summary>
        /// <param name="metadata">Metadata object for the field.</param>
        /// <returns></returns>
        public static string GetFullDBPathForPropertyMetadata(PlcPropertyMetadata metadata)
        {
            foreach (Dictionary<string, PlcPropertyMetadata> dict in allProperties.Values)
            {
                var path = dict.Where(kvp => kvp.Value == metadata).Select(kvp => kvp.Key).FirstOrDefault();
                if (path != null)
                {
                    return path;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the path of the business object or subclass that contains the given field
        /// </summary>
        /// <param name="metadata">Metadata object for the field</param>
        /// <returns></returns>
        public static string GetDBPathForPropertyMetadata(PlcPropertyMetadata metadata)
        {
            var path = GetFullDBPathForPropertyMetadata(metadata);
            if (path != null)
            {
                var fieldIndex = path.LastIndexOf("." + metadata.ColumnId);
                return path.Substring(0, fieldIndex);
            }
            return null;
        }

        /// <summary>
        /// Returns the metadata of a field which references the given UoM or Currency field as its UoM or Currency
        /// </summary>
        /// <param name="uoMCurrencyField">Metadata object for the UoM or Currency field</param>
        /// <returns></returns>
        public static PlcPropertyMetadata GetPropertyMetadataReferencingUoMOrCurrency(PlcPropertyMetadata uoMCurrencyField)
        {
            PlcPropertyMetadata metadata = null;

            foreach (Dictionary<string, PlcPropertyMetadata> dict in allProperties.Values)
            {
                metadata = dict.Where(kvp => kvp.Value.UoMCurrencyReference == uoMCurrencyField).Select(kvp => kvp.Value).FirstOrDefault();
                if (metadata != null)
                {
                    break;
                }
            }

            return metadata;
        }

        /// <summary>
        /// Register metadata for a certain transfer model type. Returns if a prior registration for this type was already in the system and thus was overwritten.
        /// </summary>
        /// <param name="modelType">The model type.</param>
        /// <param name="metadata">The metadata.</param>
        /// <returns>Indicator if there was already metadata registered for the given model type.</returns>
        public static bool RegisterPropertyMetadataForType(Type modelType, Dictionary<string, PlcPropertyMetadata> metadata)
        {
            // The cached custom and subclass field lists are built from this metadata.
            CustomFieldPropertiesCache.Clear();
            ComplexFieldPropertiesCache.Clear();
            bool newRegistration = !allProperties.ContainsKey(modelType);
            if (newRegistration)
            {
                allProperties.Add(modelType, metadata);
            }
            else
            {
                allProperties[modelType] = metadata;
            }
            return newRegistration;
        }

        /// <summary>
        /// Gets the property metadata for a given model type.
        /// </summary>
        /// <param name="modelType">Type of the model.</param>
        /// <returns>Property metadata for a given model type, or an empty dictionary if type is not registered.</returns>
        public static Dictionary<string, PlcPropertyMetadata> GetPropertyMetadataForModelType(Type modelType)
        {
            return modelType != null && allProperties.ContainsKey(modelType) ? allProperties[modelType] : new Dictionary<string, PlcPropertyMetadata>();
        }

        /// <summary>
        /// Gets the properties, of a model type, which are marked as Custom Fields.
        /// </summary>
        /// <param name="modelType"></param>
        /// <returns></returns>
        public static Dictionary<string, PlcPropertyMetadata> GetCustomFieldsForModelType(Type modelType)
        {
            if (CustomFieldPropertiesCache.ContainsKey(modelType))
            {
                return CustomFieldPropertiesCache[modelType];
            }

            if (!allProperties.ContainsKey(modelType))
            {
                // If type not found, return empty list
                return new Dictionary<string, PlcPropertyMetadata>();
            }

            var customFields = allProperties[modelType].Where(i => i.Value.IsCustom).ToDictionary(i => i.Key, i => i.Value);

            // Add result to cache
            CustomFieldPropertiesCache[modelType] = customFields;

            return customFields;
        }

        /// <summary>
        /// Gets the custom fields for model type.
        /// </summary>
        /// <param name="modelType">Type of the model.</param>
        /// <returns>Properties whose Business Object = model type.</returns>
        public static Dictionary<string, PlcPropertyMetadata> GetCustomFieldsForModelTypeOnly(Type modelType)
        {
            return GetCustomFieldsForModelType(modelType).Where(kvp => kvp.Value.BusinessObject.Equals(modelType.GetAnnotationForClass(), StringComparison.OrdinalIgnoreCase))
                                                     .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        /// <summary>
        /// Gets the properties of a subclass.
        /// </summary>
        /// <param name="modelType"></param>
        /// <param name="submodelType"></param>
        /// <returns></returns>
        public static List<PlcPropertyMetadata> GetSubclassFieldsForModelType(Type modelType, Type submodelType)
        {
            var cacheKey = modelType.FullName + ";" + submodelType.Name;
            if (ComplexFieldPropertiesCache.ContainsKey(cacheKey))
            {
                return ComplexFieldPropertiesCache[cacheKey];
            }

            var result = GetSubclassFieldsForModelTypeOnly(modelType, submodelType).ToList();

            // Add result to cache
            ComplexFieldPropertiesCache[cacheKey] = result.ToList();

            return result;
        }

        internal static IEnumerable<PlcPropertyMetadata> GetSubclassFieldsForModelTypeOnly(Type modelType, Type submodelType)
        {
            var fields = GetPropertyMetadataForModelType(modelType);
            var modelTypeAttributeName = modelType.GetAnnotationForClass();
            var subclassAttributeName = submodelType.GetAnnotationForClass();

            // Select relevant properties based on path
            string path = modelTypeAttributeName + "." + subclassAttributeName;
            return fields.Where(kvp => kvp.Key.StartsWith(path, StringComparison.OrdinalIgnoreCase) && kvp.Value.BusinessObject.Equals(subclassAttributeName, StringComparison.OrdinalIgnoreCase)).Select(k => k.Value);
        }

        /// <summary>
        /// Gets the UoM & Currency fields for model type.
        /// </summary>
        /// <param name="modelType">Type of the model.</param>
        /// <returns>UoM & Currency fields of a model type, or empty if type is not registered.</returns>
        public static Dictionary<string, PlcPropertyMetadata> GetUoMAndCurrencyFieldsForModelType(Type modelType)
        {
            if (allProperties.ContainsKey(modelType))
            {
                return allProperties[modelType].Where(i => i.Value.IsUoMOrCurrency).ToDictionary(i => i.Key, i => i.Value);
            }
            else
            {
                return new Dictionary<string, PlcPropertyMetadata>();
            }
        }

        /// <summary>
        /// Gets the class properties which have attributes annotated for the given model type.
        /// </summary>
        /// <remarks>
        /// Custom fields are not considered by this method, this is exclusively for the standard fields.
        /// </remarks>
        /// <param name="modelType">Type of the model.</param>
        /// <param name="onlyWritableProperties">If marked to true, it will only return writable properties</param>
        /// <returns>
        /// List of properties with attribute name specified.
        /// </returns>
        public static IEnumerable<PropertyInfo> GetPropertiesOfStandardFieldsForModelType(Type modelType, bool onlyWritableProperties = false)
        {
            var metadataAttributes = modelType.GetMetadataAttributesForPropertiesOfClass();
            foreach (var attribute in metadataAttributes)
            {
                var propertyInfo = MetadataAttributeParser.GetPropertyInfoForAnnotation(attribute.MetadataPropertyName, modelType);
                if (propertyInfo != null)
                {
                    if (!onlyWritableProperties || propertyInfo.CanWrite)
                    {
                        yield return propertyInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Registers the item category metadata attributes.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="metadataAttributes">The metadata attributes.</param>
        /// <returns>Whether this was a new registration.</returns>
        public static bool RegisterItemCategoryMetadataAttributes(ItemCategoryTemplate category, ItemCategoryMetadataAttributes metadataAttributes)
        {
            bool newRegistration = !itemMetadataAttributes.ContainsKey(category);
            if (newRegistration)
            {
                itemMetadataAttributes.Add(category, metadataAttributes);
            }
            else
            {
                itemMetadataAttributes[category] = metadataAttributes;
            }

            return newRegistration;
        }

        /// <summary>
        /// Gets the item category metadata attributes.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns>The item category metadata attributes for the given item category, if registered.</returns>
        public static ItemCategoryMetadataAttributes GetItemCategoryMetadataAttributes(ItemCategoryTemplate category)
        {
            return itemMetadataAttributes.ContainsKey(category) ? itemMetadataAttributes[category] : null;
        }

        /// <summary>
        /// Gets the database paths for flex inherit parent readonly attributes.
        /// </summary>
        /// <returns>List of database paths for flex inherit parent readonly attributes.</returns>
        public static IEnumerable<string> GetDBPathsForAttributesReadonlyInAllContexts()
        {
            var dbPaths = new List<string>();
            bool firstIterationDone = false;

            foreach (var itemMetadataAttribute in itemMetadataAttributes.Values)
            {
                //Withchildren context
                IterateOverContext(itemMetadataAttribute.WithChildren, dbPaths, firstIterationDone);

                firstIterationDone = true;

                //Withoutchildren context
                IterateOverContext(itemMetadataAttribute.WithoutChildren, dbPaths, true);
            }

            return dbPaths;
        }

        private static void IterateOverContext(Dictionary<string, PropertyMetadataAttributes> context, List<string> resultList, bool firstIterationDone)
        {
            foreach (var attribute in context)
            {
                if (attribute.Value.IsReadOnly && !firstIterationDone)
                {
                    resultList.Add(attribute.Key);
                }
                else if (!attribute.Value.IsReadOnly & firstIterationDone && resultList.Contains(attribute.Key))
                {
                    resultList.Remove(attribute.Key);
                }
            }
        }

        /// <summary>
        /// Registers the model metadata attributes.
        /// </summary>
        /// <param name="modelType">Type of the model.</param>
        /// <param name="metadataAttributes">The metadata attributes.</param>
        /// <returns>Whether this was a new registration.</returns>
        public static bool RegisterModelMetadataAttributes(Type modelType, Dictionary<string, PropertyMetadataAttributes> metadataAttributes)
        {
            bool newRegistration = !modelMetadataAttributes.ContainsKey(modelType);
            if (newRegistration)
            {
                Log.Debug($"Register new metatada attributes for type {modelType}");
                modelMetadataAttributes.Add(modelType, metadataAttributes);
            }
            else
            {
                modelMetadataAttributes[modelType] = metadataAttributes;
            }

            return newRegistration;
        }

        /// <summary>
        /// Gets the model metadata attributes for the given type.
        /// </summary>
        /// <param name="modelType">Type of the model.</param>
        /// <returns>The model metadata attributes for the given type, if registered.</returns>
        public static Dictionary<string, PropertyMetadataAttributes> GetModelMetadataAttributes(Type modelType)
        {
            do
            {
                if (modelMetadataAttributes.ContainsKey(modelType))
                {
                    return modelMetadataAttributes[modelType];
                }

                modelType = modelType.BaseType;
            }
            while (modelType != null);

            return null;
        }

        /// <summary>
        /// Initializes the master data object type dictionary.
        /// </summary>
        public static void InitializeMasterDataObjectTypeDictionary()
        {
            if (MasterDataObjectTypeDictionary.Count == 0)
            {
                MasterDataObjectTypeDictionary = CreateMasterDataObjectTypeDictionary();
            }
        }

        /// <summary>
        /// Initializes the master data object public API dictionary.
        /// </summary>
        public static void InitializePublicBackendRedirectDictionary()
        {
            if (PublicBackendRedirectDictionary.Count == 0)
            {
                PublicBackendRedirectDictionary = CreatePublicBackendRedirectDictionary();
            }
        }

        /// <summary>
        /// Create a dictionary of master data objects types based on the MasterDataConstants class and the
        /// MasterDataObjectType attributes, where the constant values are the dictionary keys
        /// and the master data object types are the dictionary values.
        /// </summary>
        /// <returns>Return a dictionary of master data objects types.</returns>
        private static Dictionary<string, Type> CreateMasterDataObjectTypeDictionary()
        {
            var dictionary = new Dictionary<string, Type>();
            var masterDataConstantsFields = typeof(MasterDataConstants).GetFields();
            foreach (var field in masterDataConstantsFields)
            {
                if (Attribute.IsDefined(field, typeof(MasterDataObjectType)))
                {
                    MasterDataObjectType masterDataObjectTypeAttribute = (MasterDataObjectType)field.GetCustomAttribute(typeof(MasterDataObjectType), false);
                    dictionary.Add(field.GetValue(null).ToString(), masterDataObjectTypeAttribute.ObjectType);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Create a dictionary of master data objects public backend endpoints redirect usage based on the MasterDataConstants class values
        /// where the constant values are the dictionary keys and true or false value if the object has to use the public endpoint.
        /// </summary>
        /// <returns>Returns a dictionary of master data objects public endpoints redirect usage.</returns>
        private static Dictionary<string, bool> CreatePublicBackendRedirectDictionary()
        {
            var dictionary = new Dictionary<string, bool>();
            var masterDataConstantsFields = typeof(MasterDataConstants).GetFields();
            foreach (var field in masterDataConstantsFields)
            {
                if (Attribute.IsDefined(field, typeof(UsePublicApi)))
                {
                    dictionary.Add(field.GetValue(null).ToString(), true);
                }
                else
                {
                    dictionary.Add(field.GetValue(null).ToString(), false);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Registers the given groups to the MetadataRegistry.
        /// </summary>
        /// <param name="groups">List of groups to register. Must not be null.</param>
        public static void RegisterGroups(List<SidePanelGroup> groups)
        {
            groups.ThrowIfNull(nameof(groups));
            foreach (var group in groups)
            {
                if (!MetadataRegistry.groups.Contains(group))
                {
                    MetadataRegistry.groups.Add(group);
                }
            }
        }

        /// <summary>
        /// Gets the registered groups.
        /// </summary>
        /// <returns>Read-only collection of items.</returns>
        public static IList<SidePanelGroup> GetGroups()
        {
            return groups.AsReadOnly();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public static void Clear()
        {
            Log.Debug("Clearing all entires from metadata registry");

            itemMetadataAttributes.Clear();
            modelMetadataAttributes.Clear();
            groups.Clear();
            CustomFieldPropertiesCache.Clear();
            ComplexFieldPropertiesCache.Clear();
        }
    }
}
