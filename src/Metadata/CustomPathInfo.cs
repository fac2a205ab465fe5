using System;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Record containing information about custom fields
    /// </summary>
    public class CustomPathInfo
    {
        /// <summary>
        /// Gets or sets the custom database path.
        /// <example>
        /// SdItem/7503_string (whereas the string must be Numeric, String or Text...)
        /// </example>
        /// </summary>
        /// <value>
        /// The custom database path.
        /// </value>
        public string CustomDatabasePath { get; set; }

        /// <summary>
        /// Gets or sets the custom binding path.
        /// <example>
        /// CustomFields/editableSdItemStringNumericAndText.Value (whereas the string must be Numeric, String or Text...)
        /// </example>
        /// </summary>
        /// <value>
        /// The custom binding path.
        /// </value>
        public string CustomBindingPath { get; set; }

        /// <summary>
        /// Gets or sets the owning type.
        /// <example>
        /// MaterialModel
        /// </example>
        /// </summary>
        /// <value>
        /// The owning type.
        /// </value>
        public Type OwningType { get; set; }
    }
}
