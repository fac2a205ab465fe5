using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Utilities
{
    /// <summary>
    /// Helper class providing functions for metadata handling.
    /// </summary>
    public static class MetadataHelper
    {
        /// <summary>
        /// Create the view binding path for custom fields.
        /// </summary>
        /// <param name="bindingPathSuffix">The binding path suffix.</param>
        /// <param name="columnId">The column identifier.</param>
        /// <returns>Created view binding path.</returns>
        public static string CreateCustomFieldBindingPath(string bindingPathSuffix, string columnId)
        {
            // With a suffix of "Item" and column "CF1" this builds
            // "Item.DynamicProperties[CF1].Value"; a null or empty suffix gives the path without a
            // leading dot.
            string customFieldBindingPath = bindingPathSuffix ?? string.Empty;

            if (customFieldBindingPath != string.Empty)
            {
                customFieldBindingPath += ".";
            }

            customFieldBindingPath += "DynamicProperties[" + columnId + "].Value";

            return customFieldBindingPath;
        }

        /// <summary>
        /// Create the view bind path for custom fields with unit.
        /// </summary>
        /// <param name="customFieldBindingPath">The customFieldBindingPath.</param>
        /// <param name="unitPropertyType">The type of unit property.</param>
        /// <returns>Created view bind path.</returns>
        public static string CreateCustomFieldUnitBindingPath(string customFieldBindingPath, PropertyType unitPropertyType)
        {
            string bindingMember = null;

            // For any other property type the member is null, and concatenating null leaves the
            // path unchanged.
            if (unitPropertyType == PropertyType.UoM)
            {
                bindingMember = "UoM";
            }
            else if (unitPropertyType == PropertyType.Currency)
            {
                bindingMember = "Currency";
            }

            // Appended with no separator, so the caller's path must already end where the member
            // name belongs.
            return customFieldBindingPath + bindingMember;
        }
    }
}
