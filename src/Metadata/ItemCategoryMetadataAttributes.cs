using System.Collections.Generic;
using System.Dynamic;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Maintains the metadata attributes for the item categories as dictionary.
    /// <para>key = Bindingpath</para>
    /// <para>value = Attribute for that bindingpath</para>
    /// </summary>
    public class ItemCategoryMetadataAttributes
    {
        /// <summary>
        /// Gets the metadata attributes for item categories with children.
        /// </summary>
        /// <value>
        /// The metadata attributes for the item categories with children.
        /// </value>
        public Dictionary<string, PropertyMetadataAttributes> WithChildren { get; }

        /// <summary>
        /// Gets the metadata attributes for the item categories without items.
        /// </summary>
        /// <value>
        /// The metadata attributes for the item categories without children.
        /// </value>
        public Dictionary<string, PropertyMetadataAttributes> WithoutChildren { get; }

        /// <summary>
        /// Both dictionaries exist from construction on and are read-only properties, so callers
        /// fill them in place rather than replacing them.
        /// </summary>
        public ItemCategoryMetadataAttributes()
        {
            WithChildren = new Dictionary<string, PropertyMetadataAttributes>();
            WithoutChildren = new Dictionary<string, PropertyMetadataAttributes>();
        }
    }
}
