using Sap.Plc.DataModel.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.Common.Resources;
using Sap.Plc.Common.Utilities.Logger;
using System.Reflection;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Class contains the extension methods for retrieving display names from the column names.
    /// </summary>
    public static class DisplayNameLocator
    {
        private static readonly ILogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This method returns Display Name string for a given column name.
        /// </summary>
        /// <param name="columnName">Column name.</param>
        /// <param name="type">type of model.</param>
        /// <returns>
        /// Display name for the column name.
        /// </returns>
        public static string GetDisplayNameForColumnName(string columnName, Type type)
        {
            string displayName;
            // The column name is first turned into a binding path, because the registry dictionary
            // is keyed by binding path rather than by column id.
            string bindingPath = MetadataAttributeParser.GetMetadataPathForColumnId(columnName, type);
            Dictionary<string, PlcPropertyMetadata> plcPropertyMetadataStorage =
                MetadataRegistry.GetPropertyMetadataForModelType(type);

            // A missing registry for the type or a missing path both fall back to returning the
            // column name itself, so callers always receive a non-empty label when they pass one.
            if (plcPropertyMetadataStorage != null &&
                plcPropertyMetadataStorage.TryGetValue(bindingPath, out PlcPropertyMetadata propertyMetadata))
            {
                displayName = GetDisplayNameFromMetadata(propertyMetadata);
            }
            else
            {
                log.Error($"No display name for '{columnName}' was found");
                displayName = columnName;
            }

            return displayName;
        }

        /// <summary>
        /// This method returns display names for all fields having columnName as their UoM.
        /// </summary>
        /// <param name="columnName">Column name.</param>
        /// <param name="type">model type</param>
        /// <returns>
        /// Display names of all fields.
        /// </returns>
        public static string GetDisplayNamesForFieldsHavingColumnNameAsUoM(string columnName, Type type)
        {
            string bindingPath = MetadataAttributeParser.GetMetadataPathForColumnId(columnName, type);
            Dictionary<string, PlcPropertyMetadata> plcPropertyMetadataStorage =
                MetadataRegistry.GetPropertyMetadataForModelType(type);

            if (plcPropertyMetadataStorage != null &&
                plcPropertyMetadataStorage.TryGetValue(bindingPath, out PlcPropertyMetadata uoMPropertyMetadata))
            {
                // Only properties of type UoM are looked up further; any other type logs an error
                // and returns the column name.
                if (uoMPropertyMetadata?.PropertyType != PropertyType.UoM)
                {
                    log.Error($"'{columnName}' is not a UoM.");
                    return columnName;
                }

                // Fields are matched by reference to the UoM metadata object, so a separate but
                // equal metadata instance would not count as referencing it.
                List<string> displayNames = plcPropertyMetadataStorage.Where(kvp => kvp.Value.UoMCurrencyReference == uoMPropertyMetadata)
                                                                      .Select(referencingField =>
                                                                                  GetDisplayNameFromMetadata(referencingField.Value))
                                                                      .ToList();

                // With two referencing fields named Price and Cost this returns "Price, Cost";
                // with none it falls back to the column name.
                return displayNames.Any() ? string.Join(", ", displayNames) : columnName;
            }

            log.Error($"No metadata for '{columnName}' was found");
            return columnName;
        }

        /// <summary>
        /// Get Display Name from Metadata
        /// </summary>
        /// <param name="propertyMetadata">Property metadata object</param>
        /// <returns>Display Name</returns>
        public static string GetDisplayNameFromMetadata(PlcPropertyMetadata propertyMetadata)
        {
            // Order of preference is the translated resource text, then the plain display name,
            // then the column id.
            if (string.IsNullOrEmpty(propertyMetadata.ResourceKeyDisplayName))
                return !string.IsNullOrEmpty(propertyMetadata.DisplayName)
                           ? propertyMetadata.DisplayName
                           : propertyMetadata.ColumnId;

            return DisplayTextHelper.GetStringResourceByKey(propertyMetadata.ResourceKeyDisplayName);
        }

        /// <summary>
        /// Get Display Description from Metadata
        /// </summary>
        /// <param name="propertyMetadata">Property metadata object.</param>
        /// <returns>Dsiplay Description.</returns>
        public static string GetDisplayDescriptionFromMetadata(PlcPropertyMetadata propertyMetadata)
        {
            // Same order as for the name: resource text, then plain description, then the column
            // id.
            if (string.IsNullOrEmpty(propertyMetadata.ResourceKeyDisplayDescription))
                return !string.IsNullOrEmpty(propertyMetadata.DisplayDescription)
                           ? propertyMetadata.DisplayDescription
                           : propertyMetadata.ColumnId;

            return DisplayTextHelper.GetStringResourceByKey(propertyMetadata.ResourceKeyDisplayDescription);
        }
    }
}
