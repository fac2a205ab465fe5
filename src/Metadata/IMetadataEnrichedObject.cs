using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Transactional;
using System.Collections.Generic;
using System.ComponentModel;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Definition of a metadata or metadata attributes enriched object with dynamic properties.
    /// </summary>
    /// <seealso cref="IObservableObject" />
    /// <seealso cref="INotifyPropertyChanged" />
    public interface IMetadataEnrichedObject : IObservableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        IDictionary<string, PlcPropertyMetadata> Metadata { get; set; }

        /// <summary>
        /// Gets or sets the metadata extended attributes.
        /// </summary>
        /// <value>
        /// The metadata extended attributes.
        /// </value>
        IDictionary<string, PropertyMetadataAttributes> MetadataAttributes { get; set; }

        /// <summary>
        /// Gets the available unit of measures.
        /// </summary>
        /// <value>
        /// The available unit of measures.
        /// </value>
        IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures { get; }

        /// <summary>
        /// Gets the Currencies-
        /// </summary>
        IReadOnlyDictionary<string, Currency> Currencies { get; }

        /// <summary>
        /// Gets the dynamic properties.
        /// </summary>
        /// <value>
        /// The dynamic properties.
        /// </value>
        IReadOnlyDictionary<string, ICustomFieldValue> DynamicProperties { get; }

        /// <summary>
        /// Sets the dynamic properties.
        /// </summary>
        /// <param name="dynamicProperties">The dynamic properties.</param>
        void SetDynamicProperties(IDictionary<string, ICustomFieldValue> dynamicProperties);
    }
}
