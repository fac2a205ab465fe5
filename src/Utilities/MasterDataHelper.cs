using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Sap.Plc.DataModel.Utilities
{
    /// <summary>
    /// Helper class providing functions for master data handling.
    /// </summary>
    public static class MasterDataHelper
    {
        /// <summary>
        /// Registry for multi language properties for all master data classes.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, IEnumerable<string>> businessObjectMultiLanguagePropertiesRegistry = new ConcurrentDictionary<Type, IEnumerable<string>>();

        /// <summary>
        /// Gets the multi language properties maintainable for a master data class.
        /// </summary>
        /// <param name="businessObjectType">The business object type.</param>
        /// <returns>
        /// List of names of the multi language properties maintainable for a master data class.
        /// </returns>
        public static IEnumerable<string> GetMultiLanguageProperties(Type businessObjectType)
        {
            // Check and add are not atomic, so two threads may build the same list; TryAdd keeps
            // the first and both results are equal, so the race is harmless.
            if (!businessObjectMultiLanguagePropertiesRegistry.ContainsKey(businessObjectType))
            {
                var multiLanguageProperties = new List<string>();

                // Entries may be null, and only attributes flagged as multi-language text are
                // collected, by their metadata property name.
                foreach (var metadataAttribute in MetadataAttributeParser.GetMetadataAttributesForPropertiesOfClass(businessObjectType))
                {
                    if (metadataAttribute != null && metadataAttribute.MetadataIsMultiLanguageText)
                    {
                        multiLanguageProperties.Add(metadataAttribute.MetadataPropertyName);
                    }
                }

                businessObjectMultiLanguagePropertiesRegistry.TryAdd(businessObjectType, multiLanguageProperties);
            }

            // The indexer cannot miss here because this type was either already present or was
            // just added above.
            return businessObjectMultiLanguagePropertiesRegistry[businessObjectType];
        }

        /// <summary>
        /// Gets the maintainable languages.
        /// </summary>
        /// <returns>List of the maintainable languages.</returns>
        public static List<Language> GetMaintainableLanguages()
        {
            // Reads the shared language pool, so the result reflects whatever the pool holds when
            // it is called.
            return PooledMasterModel<string, Language>.ObjectPool.Values.Where(langu => langu.TextsMaintainable).ToList();
        }

        /// <summary>
        /// Checks the property is multi language text.
        /// </summary>
        /// <param name="businessObjectType">The business object type.</param>
        /// <param name="metadataPropertyName">Name of the metadata property.</param>
        /// <returns>True if the property is a multi language text.</returns>
        public static bool CheckPropertyIsMultilanguageText(Type businessObjectType, string metadataPropertyName)
        {
            // Comparison is ordinal and case-sensitive.
            foreach (var localizableProperty in GetMultiLanguageProperties(businessObjectType))
            {
                if (metadataPropertyName == localizableProperty)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines the type of the key.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>Type of the key property.</returns>
        public static Type DetermineKeyType(string businessObject)
        {
            // Returns null both when the path names no type and when the type has no public
            // property called Key.
            var type = MetadataAttributeParser.GetTypeByPath(businessObject);
            if (type == null)
            {
                return null;
            }

            var propertyInfo = type.GetProperty("Key");
            if (propertyInfo != null)
            {
                return propertyInfo.PropertyType;
            }

            return null;
        }
    }
}
