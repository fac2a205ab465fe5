using System;
using System.Linq;
using System.Text.RegularExpressions;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Describes one property of a model: where it binds, how it is shown, ordered and validated,
    /// and its texts, formulas and selection settings.
    /// </summary>
    public class PlcPropertyMetadata : ObservableObject
    {
        public PlcPropertyMetadata()
        {
        }

        /// <summary>
        /// PropertyDataType can only be set through this constructor; the other constructors leave
        /// it null.
        /// </summary>
        public PlcPropertyMetadata(string bindingPath, Type propertyDataType)
            : this(bindingPath)
        {
            this.PropertyDataType = propertyDataType;
        }

        /// <summary>
        /// Only the binding path is required; the remaining arguments default to empty strings,
        /// false, Text and NotSpecified.
        /// </summary>
        public PlcPropertyMetadata(
            string bindingPath,
            string businessObject = "",
            string columnId = "",
            bool isCustom = false,
            int? rollupTypeId = 0,
            SidePanelGroup group = null,
            int? tableDisplayOrder = null,
            int? displayOrder = null,
            PlcPropertyMetadata uoMCurrencyReference = null,
            bool isUoMOrCurrency = false,
            SemanticDataType semanticDataType = SemanticDataType.NotSpecified,
            ISemanticDataTypesAttributes semanticDataTypeAttributes = null,
            PropertyType propertyType = PropertyType.Text,
            bool isImmutableAfterSave = false,
            bool isRequiredInMasterdata = false,
            bool triggersPriceDetermination = false,
            IObservableCollectionExtension<PropertyMetadataText> texts = null,
            string displayName = "",
            string displayDescription = "",
            string resourceKeyDisplayName = "",
            string resourceKeyDisplayDescription = "")
        {
            this.BusinessObject = businessObject;
            this.ColumnId = columnId;
            this.BindingPath = bindingPath;
            this.IsCustom = isCustom;
            this.RollupTypeId = rollupTypeId;
            this.SidePanelGroup = group;
            this.TableDisplayOrder = tableDisplayOrder;
            this.DisplayOrder = displayOrder;
            this.UoMCurrencyReference = uoMCurrencyReference;
            this.IsUoMOrCurrency = isUoMOrCurrency;
            this.SemanticDataType = semanticDataType;
            // A null attribute set is replaced with the shared default so later lookups need no
            // null check.
            this.SemanticDataTypeAttributes = semanticDataTypeAttributes ?? SemanticDataTypesAttributes.Default;
            this.PropertyType = propertyType;
            this.IsImmutableAfterSave = isImmutableAfterSave;
            this.IsRequiredInMasterdata = isRequiredInMasterdata;
            this.TriggersPriceDetermination = triggersPriceDetermination;
            // Texts may stay null, and Attributes, Formulas and the selection collections are not
            // set here at all, so readers must handle null.
            this.Texts = texts;
            this.DisplayName = displayName;
            this.DisplayDescription = displayDescription;
            this.ResourceKeyDisplayName = resourceKeyDisplayName;
            this.ResourceKeyDisplayDescription = resourceKeyDisplayDescription;
        }

        public Type PropertyDataType { get; }

        public string BusinessObject { get; set; }

        public string BindingPath { get; set; }

        public string ColumnId { get; set; }

        public bool IsCustom { get; set; }

        public int? RollupTypeId { get; set; }

        public SidePanelGroup SidePanelGroup { get; set; }

        public int? TableDisplayOrder { get; set; }

        public int? DisplayOrder { get; set; }

        /// <summary>
        /// Points at the metadata of the unit or currency field this value uses; DisplayNameLocator
        /// matches this by reference.
        /// </summary>
        public PlcPropertyMetadata UoMCurrencyReference { get; set; }

        public bool IsUoMOrCurrency { get; set; }

        public SemanticDataType SemanticDataType { get; set; }

        /// <summary>
        /// Gets or sets the set of semantic metadata attributes of the property.
        /// </summary>
        public ISemanticDataTypesAttributes SemanticDataTypeAttributes { get; set; }

        public PropertyType PropertyType { get; set; }

        public bool IsImmutableAfterSave { get; set; }

        public bool IsRequiredInMasterdata { get; set; }

        public bool IsUsableInFormula { get; set; }

        public bool IsWildcardAllowed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property triggers price determination.
        /// </summary>
        public bool TriggersPriceDetermination { get; set; }

        public IObservableCollectionExtension<PropertyMetadataText> Texts { get; set; }

        public IObservableCollectionExtension<PropertyMetadataAttributes> Attributes { get; set; }

        public IObservableCollectionExtension<PropertyMetadataFormula> Formulas { get; set; }

        public IObservableCollectionExtension<PropertyMetadataSelectionDisplayDefinition> SelectionDisplayed { get; set; }

        public IObservableCollectionExtension<PropertyMetadataSelectionFilter> SelectionFilter { get; set; }

        /// <summary>
        /// Gets and sets the default text to be displayed when no translation for property and current UI culture exists.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets and sets the default description to be displayed when no translation for property and current UI culture exists.
        /// </summary>
        public string DisplayDescription { get; set; }

        /// <summary>
        /// Gets and sets the resource key to be used for obtaining the translated text based on the property and UI culture.
        /// </summary>
        public string ResourceKeyDisplayName { get; set; }

        /// <summary>
        /// Gets and sets the resource key to be used for obtaining the translated description based on the property and UI culture.
        /// </summary>
        public string ResourceKeyDisplayDescription { get; set; }

        /// <summary>
        /// Gets and sets the creation date time of the property (could differ from customizing entries).
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Gets and sets the creation user of the property (could differ from customizing entries).
        /// </summary>
        public string CreatedByUser { get; set; }

        /// <summary>
        /// Gets and sets the last change date time of the property (could differ from customizing entries).
        /// </summary>
        public DateTime? LastModifiedOn { get; set; }

        /// <summary>
        /// Gets and sets the last change user of the property (could differ from customizing entries).
        /// </summary>
        public string LastModifiedByUser { get; set; }

        /// <summary>
        /// Gets or sets the validation regex to be checked on string input.
        /// <para>
        /// Relevant for EditableFields InlineEdit UI control.
        /// </para>
        /// </summary>
        public Regex ValidationRegex { get; set; }

        public bool HasSemanticSidePanelSectionId(string sidePanelName)
        {
            // Any missing link in the chain yields null, which equals only a null side panel name.
            return this.SemanticDataTypeAttributes?.SemanticDataExtended?.SidePanelSection?.Id == sidePanelName;
        }

        public PlcPropertyMetadata Clone()
        {
            // Shallow copy: collections, references and the regex stay shared with the original.
            return this.MemberwiseClone() as PlcPropertyMetadata;
        }
    }
}
