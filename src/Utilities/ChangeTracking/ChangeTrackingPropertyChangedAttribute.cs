using System;

namespace Sap.Plc.DataModel.Utilities.ChangeTracking
{
    /// <summary>
    /// Represents an attribute that can be applied to a property and it marks the presence of
    /// on-property-changed handlers.
    /// </summary>
    /// <seealso cref="System.Attribute" />
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ChangeTrackingPropertyChangedAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeTrackingPropertyChangedAttribute"/> class.
        /// </summary>
        /// <param name="name">The name of the property-changed handler.</param>
        public ChangeTrackingPropertyChangedAttribute(string name)
        {
            // The attribute may be applied several times to one property, once per handler name.
            this.Name = name;
        }

        /// <summary>
        /// Gets the name of the property-changed handler.
        /// </summary>
        public string Name { get; }
    }
}
