/*
 * Immutable bundle of values for a tree cell item: activity and selection state, the description
 * and its edit flags, the item category, metadata lookups, and a set of master data and
 * calculation ids and names. All fields are readonly and are set only by the single constructor,
 * which stores each argument as given without checks.
 */
using System.Collections.Generic;

using Sap.Plc.DataModel.Master;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// default(TreeCellItem) skips the constructor and leaves every string and dictionary null,
    /// every flag false and ActiveState null.
    /// </summary>
    public struct TreeCellItem
    {
        public readonly bool IsActive;
        /// <summary>
        /// ActiveState is a nullable bool next to IsActive, so it can also hold a third, unset
        /// state.
        /// </summary>
        public readonly bool? ActiveState;
        public readonly bool IsSelected;
        public readonly string Description;
        public readonly bool IsDescriptionReadOnly;
        public readonly bool IsWatermarkHidden;
        public readonly string CalculationName;
        public readonly string CalculationVersionName;
        public readonly CustomItemCategory ItemCategory;
        /// <summary>
        /// readonly fixes only the reference. Both dictionaries are shared with the caller and with
        /// every copy of the struct, so any change to their contents is seen by all of them.
        /// </summary>
        public readonly IDictionary<string, PropertyMetadataAttributes> MetadataAttributes;
        public readonly IDictionary<string, PlcPropertyMetadata> Metadata;
        public readonly string ActivityTypeId;
        public readonly string ProcessId;
        public readonly string CostCenterId;
        public readonly string DocumentId;
        public readonly string DocumentPart;
        public readonly string DocumentVersion;
        public readonly string DocumentTypeId;
        public readonly string MaterialId;
        public readonly string PlantId;
        public readonly string WorkCenterId;
        public readonly string RefVersionCalculationName;
        public readonly string RefVersionCalculationVersionName;
        public readonly string RefVersionMaterialId;
        public readonly bool IsActiveStateCalculating;

        /// <summary>
        /// Arguments are positional and many strings come in a row, so callers must follow this
        /// exact parameter order. It differs from the field order: the calculation and version
        /// names come after workCenterId here but before ItemCategory in the field list.
        /// </summary>
        public TreeCellItem(
            bool isActive,
            bool? activeState,
            bool isSelected,
            string description,
            bool isDescriptionReadOnly,
            bool isWatermarkHidden,
            CustomItemCategory itemCategory,
            IDictionary<string, PropertyMetadataAttributes> metadataAttributes,
            IDictionary<string, PlcPropertyMetadata> metadata,
            string activityTypeId,
            string processId,
            string costCenterId,
            string documentId,
            string documentPart,
            string documentVersion,
            string documentTypeId,
            string materialId,
            string plantId,
            string workCenterId,
            string calculationName,
            string calculationVersionName,
            string refVersionCalculationName,
            string refVersionCalculationVersionName,
            string refVersionMaterialId,
            bool isActiveStateCalculating
            )
        {
            IsActive = isActive;
            ActiveState = activeState;
            IsSelected = isSelected;
            Description = description;
            IsDescriptionReadOnly = isDescriptionReadOnly;
            IsWatermarkHidden = isWatermarkHidden;
            ItemCategory = itemCategory;
            MetadataAttributes = metadataAttributes;
            Metadata = metadata;
            ActivityTypeId = activityTypeId;
            ProcessId = processId;
            CostCenterId = costCenterId;
            DocumentId = documentId;
            DocumentPart = documentPart;
            DocumentVersion = documentVersion;
            DocumentTypeId = documentTypeId;
            MaterialId = materialId;
            PlantId = plantId;
            WorkCenterId = workCenterId;
            CalculationName = calculationName;
            CalculationVersionName = calculationVersionName;
            RefVersionCalculationName = refVersionCalculationName;
            RefVersionCalculationVersionName = refVersionCalculationVersionName;
            RefVersionMaterialId = refVersionMaterialId;
            IsActiveStateCalculating = isActiveStateCalculating;
        }
    }
}
