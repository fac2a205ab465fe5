using System;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Information record containing the relevant data for a found metadta attribute.
    /// </summary>
    public class MetadataAttributeInfo
    {
        /// <summary>
        /// Separator that is used between a type name (class name) and a type attribute.
        /// </summary>
        public const char Separator = '.';

        /// <summary>
        /// Gets or sets the metadata attribute property name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the attribute definition (usually the declaring type name).
        /// </summary>
        public string AttributeDefinition { get; set; }

        /// <summary>
        /// Gets or sets a reference to the actual found metadata attribute.
        /// </summary>
        public MetadataAttribute Attribute { get; set; }

        /// <summary>
        /// Gets a value indicating whether an attribute was found.
        /// </summary>
        public bool AttributeFound => !String.IsNullOrEmpty(Name) && !String.IsNullOrEmpty(AttributeDefinition);
    }
}
