using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Base class which represent an object which wraps a model with additional metadata information.
    /// </summary>
    public class MetadataEnrichedObject : ObservableObject, IMetadataEnrichedObject
    {
        private IReadOnlyDictionary<string, UnitOfMeasure> uomOrderedDictionary;
        private IReadOnlyDictionary<string, Currency> currencyOrderedDictionary;

        /// <summary>
        /// The metadata dictionaries are created lazily on first read, so the getters never return
        /// null unless a null is set explicitly.
        /// </summary>
        private IDictionary<string, PropertyMetadataAttributes> metadataAttributes;
        private IDictionary<string, PlcPropertyMetadata> metadata;
        private IReadOnlyDictionary<string, ICustomFieldValue> dynamicProperties;

        /// <summary>
        /// Gets or sets the meta data attributes.
        /// </summary>
        /// <value>
        /// The meta data attributes.
        /// </value>
        public IDictionary<string, PropertyMetadataAttributes> MetadataAttributes
        {
            get => this.metadataAttributes ?? (this.metadataAttributes = new Dictionary<string, PropertyMetadataAttributes>());
            set => this.Set(ref this.metadataAttributes, value);
        }

        /// <summary>
        /// Gets or sets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public IDictionary<string, PlcPropertyMetadata> Metadata
        {
            get => this.metadata ?? (this.metadata = new Dictionary<string, PlcPropertyMetadata>());
            set => this.Set(ref this.metadata, value);
        }

        /// <summary>
        /// Gets the dynamic fields - Can only be initialized once via SetDynamicFields.
        /// </summary>
        /// <value>
        /// The dynamic fields.
        /// </value>
        public IReadOnlyDictionary<string, ICustomFieldValue> DynamicProperties
        {
            // A fresh empty dictionary is made on first read; this is what makes a zero count mean
            // not yet initialized in SetDynamicProperties.
            get => this.dynamicProperties ?? (this.dynamicProperties = new ReadOnlyDictionary<string, ICustomFieldValue>(new Dictionary<string, ICustomFieldValue>()));
            private set => this.Set(ref this.dynamicProperties, value);
        }

        /// <summary>
        /// Create a deep clone from this model - the metadata will naturally be kept.
        /// </summary>
        /// <returns>A clone of this object and the metadata.</returns>
        protected MetadataEnrichedObject CreateClone()
        {
            // MemberwiseClone copies all fields by reference, including Metadata and
            // MetadataAttributes, which stay shared with the original.
            var clone = (MetadataEnrichedObject)this.MemberwiseClone();

            // We clone the object but the id must be unique.
            clone.Guid = Guid.NewGuid();

            // We need to clone the dynamic properties so we create a deep clone.
            var newDynamicProperties = new Dictionary<string, ICustomFieldValue>();
            // Every custom field value must implement ICloneable, otherwise the cast throws; a
            // Clone result that is not an ICustomFieldValue is stored as null.
            foreach (KeyValuePair<string, ICustomFieldValue> dynamicProperty in this.DynamicProperties)
            {
                newDynamicProperties.Add(dynamicProperty.Key, ((ICloneable)dynamicProperty.Value).Clone() as ICustomFieldValue);
            }

            // The clone gets a plain dictionary here, bypassing the once-only rule in
            // SetDynamicProperties.
            clone.DynamicProperties = newDynamicProperties;

            return clone;
        }

        /// <summary>
        /// Sets the dynamic properties for this instance.
        /// Can only be set once on a given instance. A new instance of MetadataEnrichedObject needs to be created.
        /// </summary>
        /// <param name="dynamicProperties">Dynamic properties for custom field support</param>
        public void SetDynamicProperties(IDictionary<string, ICustomFieldValue> dynamicProperties)
        {
            // Null or empty input is ignored instead of failing, so an object can still be given
            // its fields later.
            if (dynamicProperties == null || dynamicProperties.Count == 0)
                return;

            // Once any field exists, a second call throws; to change fields a new instance has to
            // be created.
            if (this.DynamicProperties.Count != 0)
                throw new InvalidOperationException("CustomFields can't be overwritten when they are already initialized.");

            // The wrapper keeps a reference to the passed dictionary, so later changes by the
            // caller still show through.
            this.DynamicProperties = new ReadOnlyDictionary<string, ICustomFieldValue>(dynamicProperties);
        }

        #region UnitOfMeasures (static shadowing) - MDG-21435

        /// <summary>
        /// Gets a dictionary of all unit of measures that are available.
        /// This is a shadowing members to allow access in the default converter.
        /// </summary>
        public virtual IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures
        {
            get
            {
                // The sorted dictionary is built once per instance and cached; later changes to
                // the pool are not seen by this instance.
                if (this.uomOrderedDictionary != null)
                    return this.uomOrderedDictionary;

                IReadOnlyDictionary<string, UnitOfMeasure> source = PooledMasterModel<string, UnitOfMeasure>.ObjectPool.GetDictionary();
                // Entries are copied into a new dictionary in name order so enumeration follows
                // display names, not keys.
                this.uomOrderedDictionary = new ReadOnlyDictionary<string, UnitOfMeasure>(
                    source.OrderBy(kvp => kvp.Value.Name)
                          .ToDictionary(kvp => kvp.Key, kvp => kvp.Value));

                return this.uomOrderedDictionary;
            }
        }
        #endregion

        #region Currencies (static shadowing) - MDG-21435

        /// <summary>
        /// Gets a dictionary of all currencies that are available.
        /// This is a shadowing members to allow access in the default converter.
        /// </summary>
        public virtual IReadOnlyDictionary<string, Currency> Currencies
        {
            get
            {
                if (this.currencyOrderedDictionary != null)
                    return this.currencyOrderedDictionary;

                // Built and cached in the same way as the units of measure, ordered by currency
                // name.
                IReadOnlyDictionary<string, Currency> source = PooledMasterModel<string, Currency>.ObjectPool.GetDictionary();
                this.currencyOrderedDictionary = new ReadOnlyDictionary<string, Currency>(
                    source.OrderBy(kvp => kvp.Value.Name)
                          .ToDictionary(kvp => kvp.Key, kvp => kvp.Value));

                return this.currencyOrderedDictionary;
            }
        }
        #endregion
    }
}
