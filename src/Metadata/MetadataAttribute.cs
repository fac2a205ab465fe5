using System;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// This attribute is used to hold additional metadata on data model classes and properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Interface, AllowMultiple = false)]
    public class MetadataAttribute : Attribute
    {
        /// <summary>
        /// Only the property name is required; the flags start false and the strings start empty so
        /// readers need not check for null, while CyclePath stays null.
        /// </summary>
        public MetadataAttribute(string propertyName)
        {
            MetadataPropertyName = propertyName;
            MetadataIsMultiLanguageText = false;
            MetadataIsKey = false;
            MetadataIsReferencedObject = false;
            MetadataReferencedObjectMapping = "";
            FilterAlias = "";
        }

        /// <summary>
        /// Gets the key of the metadata property.
        /// </summary>
        public string MetadataPropertyName { get; }

        /// <summary>
        /// Gets or sets a value indicating whether a property is a multi-language text or not.
        /// </summary>
        public bool MetadataIsMultiLanguageText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a property is a key or not.
        /// </summary>
        public bool MetadataIsKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a property is a reference to an object (e.g. item or currency).
        /// </summary>
        public bool MetadataIsReferencedObject { get; set; }

        /// <summary>
        /// Gets or sets the referenced object mapping which indicates, which UI element is used to provide a link.
        /// </summary>
        public string MetadataReferencedObjectMapping { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is allowed to have cycles in the object graph.
        /// Sometimes, it is required to have references pointing back to an object that holds another object
        /// to support cross table references. Unfortunately, this e.g. breaks the serialization of an
        /// object (until now). With this flag it is the responsibility of the column path attribute to
        /// indicate where the cycle should be stopped.
        /// </summary>
        public bool AllowCycle { get; set; }

        /// <summary>
        /// Gets or sets the path at which we should stop at.
        /// </summary>
        public string CyclePath { get; set; }

        /// <summary>
        /// Gets or sets the FilterAlias attribute.
        /// </summary>
        public string FilterAlias { get; set; }
    }
}
