using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Enum defining validation info codes in message details from RFC.
    /// </summary>
    public enum ValidationInfoCode
    {
        /// <summary>
        /// Representing syntactic error.
        /// </summary>
        [ServerSideEnumValue("SYNTACTIC_ERROR")]
        SyntacticError,

        /// <summary>
        /// Reprecenting missing mandatory entry.
        /// </summary>
        [ServerSideEnumValue("MISSING_MANDATORY_ENTRY")]
        MissingMandatoryEntry,

        /// <summary>
        /// Semantic error validation.
        /// </summary>
        [ServerSideEnumValue("SEMANTIC_ERROR")]
        SemanticError,

        /// <summary>
        /// Dependency error validation.
        /// </summary>
        [ServerSideEnumValue("DEPENDENCY_ERROR")]
        DependencyError,

        /// <summary>
        /// Representing missing required entry.
        /// </summary>
        [ServerSideEnumValue("MISSING_REQUIRED_FOR_COMPLETENESS_ENTRY")]
        MissingRequiredForCompletenessEntry,

        /// <summary>
        /// Representing missing optional entry.
        /// </summary>
        [ServerSideEnumValue("MISSING_OPTIONAL_ENTRY")]
        MissingOptionalEntry,

        /// <summary>
        /// Representing range error.
        /// </summary>
        [ServerSideEnumValue("RANGE_ERROR")]
        RangeError,

        /// <summary>
        /// Representing missing metadata.
        /// </summary>
        [ServerSideEnumValue("MISSING_METADATA")]
        MissingMetadata,

        /// <summary>
        /// Representing overlapping validation.
        /// </summary>
        [ServerSideEnumValue("OVERLAPPING_ERROR")]
        OverlappingError,

        /// <summary>
        /// Representing invalid characters in the input.
        /// </summary>
        [ServerSideEnumValue("INVALID_CHARACTERS_ERROR")]
        InvalidCharactersError,

        /// <summary>
        /// Representing value errors.
        /// </summary>
        [ServerSideEnumValue("VALUE_ERROR")]
        ValueError,

        /// <summary>
        /// Representing metadata errors.
        /// </summary>
        [ServerSideEnumValue("METADATA_ERROR")]
        MetadataError,

        /// <summary>
        /// semantic validation for Source = ERP.
        /// </summary>
        [ServerSideEnumValue("SOURCE_ERP")]
        SourceErpOverwriteError
    }
}
