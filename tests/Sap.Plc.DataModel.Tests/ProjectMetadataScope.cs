/*
 * Registers metadata for ProjectModel under keys of the form "PROJECT.<column id>", the form a
 * metadata loader produces, and also registers attributes such as mandatory, read-only and default
 * value. The constructor first saves what the registry holds for ProjectModel. It then merges its
 * own field metadata over the saved metadata, but registers its attribute dictionary on its own in
 * place of the saved one. Dispose registers the saved dictionaries again. The four custom field
 * metadata objects are exposed so that tests can refer to exactly these instances.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// Registers backend metadata for ProjectModel the way a metadata loader does: the parsed
    /// paths plus field metadata, three custom fields and a custom unit field, and their
    /// attributes. Dispose puts back what was registered before.
    /// </summary>
    internal sealed class ProjectMetadataScope : IDisposable
    {
        /// <summary>
        /// Snapshot of the registry's ProjectModel entries, taken before this scope changes them
        /// and registered again by Dispose.
        /// </summary>
        private readonly Dictionary<string, PlcPropertyMetadata> previousMetadata;
        private readonly Dictionary<string, PropertyMetadataAttributes> previousAttributes;

        public ProjectMetadataScope()
        {
            // The registry is initialized first, so the snapshot and the later registration work
            // on a loaded registry.
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
            this.previousMetadata = MetadataRegistry.GetPropertyMetadataForModelType(typeof(ProjectModel));
            this.previousAttributes = MetadataRegistry.GetModelMetadataAttributes(typeof(ProjectModel));

            // The unit field is built first because the quantity field refers to it as its unit of
            // measure.
            this.Unit = Field("CF_QTY_UNIT", SemanticDataType.String, isCustom: true, propertyType: PropertyType.UoM, isUnit: true);
            this.Text = Field("CF_TEXT", SemanticDataType.String, isCustom: true, displayName: "Remark");
            // CF_INT accepts values from -10 to 10.
            this.Integer = Field("CF_INT", SemanticDataType.Integer, isCustom: true, attributes: new SemanticDataTypesAttributes(min: -10, max: 10));
            this.Quantity = Field("CF_QTY", SemanticDataType.Decimal, isCustom: true, displayName: "Weight", unit: this.Unit);

            // Starts from a copy of the saved metadata, so other ProjectModel entries stay
            // registered. These keys replace any saved entries that have the same key.
            var metadata = new Dictionary<string, PlcPropertyMetadata>(this.previousMetadata)
            {
                ["PROJECT.PROJECT_ID"] = Field("PROJECT_ID", SemanticDataType.String, bindingPath: "ProjectId"),
                ["PROJECT.PROJECT_NAME"] = Field("PROJECT_NAME", SemanticDataType.String, attributes: new SemanticDataTypesAttributes(length: 10), bindingPath: "ProjectName"),
                ["PROJECT.SALES_PRICE"] = Field("SALES_PRICE", SemanticDataType.Decimal, attributes: new SemanticDataTypesAttributes(precision: 5, scale: 2), bindingPath: "SalesPrice"),
                ["PROJECT.START_OF_PROJECT"] = Field("START_OF_PROJECT", SemanticDataType.LocalDate, bindingPath: "StartOfProject"),
                ["PROJECT.CF_TEXT"] = this.Text,
                ["PROJECT.CF_INT"] = this.Integer,
                ["PROJECT.CF_QTY"] = this.Quantity,
                ["PROJECT.CF_QTY_UNIT"] = this.Unit,
            };
            MetadataRegistry.RegisterPropertyMetadataForType(typeof(ProjectModel), metadata);

            // This dictionary is not merged with the saved attributes; only these nine entries are
            // registered. PROJECT.SALES_DOCUMENT has attributes but no field metadata in this
            // scope. Default values are given as strings, for example "12.5" and "2.5".
            MetadataRegistry.RegisterModelMetadataAttributes(typeof(ProjectModel), new Dictionary<string, PropertyMetadataAttributes>
            {
                ["PROJECT.PROJECT_ID"] = Attributes(isMandatory: true, defaultValue: "DEFAULT_ID"),
                ["PROJECT.PROJECT_NAME"] = Attributes(isMandatory: true, defaultValue: "New project"),
                ["PROJECT.SALES_PRICE"] = Attributes(defaultValue: "12.5"),
                ["PROJECT.SALES_DOCUMENT"] = Attributes(defaultValue: "SD-1", isReadOnly: true),
                ["PROJECT.START_OF_PROJECT"] = Attributes(),
                ["PROJECT.CF_TEXT"] = Attributes(defaultValue: "abc"),
                ["PROJECT.CF_INT"] = Attributes(),
                ["PROJECT.CF_QTY"] = Attributes(defaultValue: "2.5"),
                ["PROJECT.CF_QTY_UNIT"] = Attributes(defaultValue: "KG"),
            });
        }

        public PlcPropertyMetadata Text { get; }

        public PlcPropertyMetadata Integer { get; }

        public PlcPropertyMetadata Quantity { get; }

        public PlcPropertyMetadata Unit { get; }

        public void Dispose()
        {
            MetadataRegistry.RegisterPropertyMetadataForType(typeof(ProjectModel), this.previousMetadata);
            // The saved attributes can be null, and an empty dictionary is registered in that
            // case. The saved metadata is passed back as it is.
            MetadataRegistry.RegisterModelMetadataAttributes(typeof(ProjectModel), this.previousAttributes ?? new Dictionary<string, PropertyMetadataAttributes>());
        }

        /// <summary>
        /// Every field is built with business object "Project". Custom fields keep the empty
        /// binding path, and only the standard fields map to a ProjectModel property through
        /// bindingPath.
        /// </summary>
        private static PlcPropertyMetadata Field(
            string columnId,
            SemanticDataType semanticDataType,
            bool isCustom = false,
            SemanticDataTypesAttributes? attributes = null,
            PropertyType propertyType = PropertyType.Text,
            bool isUnit = false,
            PlcPropertyMetadata unit = null,
            string displayName = "",
            string bindingPath = "")
        {
            return new PlcPropertyMetadata(
                bindingPath,
                businessObject: "Project",
                columnId: columnId,
                isCustom: isCustom,
                uoMCurrencyReference: unit,
                isUoMOrCurrency: isUnit,
                semanticDataType: semanticDataType,
                semanticDataTypeAttributes: attributes,
                propertyType: propertyType,
                displayName: displayName);
        }

        /// <summary>
        /// By default an attribute entry is optional, writable and has no default value.
        /// </summary>
        private static PropertyMetadataAttributes Attributes(bool isMandatory = false, string defaultValue = null, bool isReadOnly = false)
        {
            return new PropertyMetadataAttributes(isMandatory: isMandatory, isReadOnly: isReadOnly, defaultValue: defaultValue);
        }
    }
}
