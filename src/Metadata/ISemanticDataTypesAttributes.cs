using System;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Interface for Metadata - Semantic Data Types - Attributes
    /// </summary>
    public interface ISemanticDataTypesAttributes
    {
        /// <summary>
        /// Gets a value indicating whether the Length attribute is set into the parent IPropertyMetadataAttributes object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this the Length attribute is set; otherwise, <c>false</c>.
        /// </value>
        bool IsLengthSet { get; }

        /// <summary>
        /// Gets a value indicating whether the Max attribute is set into the parent IPropertyMetadataAttributes object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this the Max attribute is set; otherwise, <c>false</c>.
        /// </value>
        bool IsMaxSet { get; }

        /// <summary>
        /// Gets a value indicating whether the Min attribute is set into the parent IPropertyMetadataAttributes object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this the Min attribute is set; otherwise, <c>false</c>.
        /// </value>
        bool IsMinSet { get; }

        /// <summary>
        /// Gets a value indicating whether the Precision attribute is set into the parent IPropertyMetadataAttributes object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this the Precision attribute is set; otherwise, <c>false</c>.
        /// </value>
        bool IsPrecisionSet { get; }

        /// <summary>
        /// Gets a value indicating whether the Scale attribute is set into the parent IPropertyMetadataAttributes object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this the Scale attribute is set; otherwise, <c>false</c>.
        /// </value>
        bool IsScaleSet { get; }

        /// <summary>
        /// Gets a value indicating whether the Uppercase attribute is set into the parent IPropertyMetadataAttributes object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this the Uppercase attribute is set; otherwise, <c>false</c>.
        /// </value>
        bool IsUppercaseSet { get; }

        /// <summary>
        /// Gets the length for String SemanticData type.
        /// </summary>
        /// <value>
        /// The maximum number of characters allowed.
        /// </value>
        int Length { get; }

        /// <summary>
        /// Gets the maximum for Integer and Decimal SemanticData types.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        int? Max { get; }

        /// <summary>
        /// Gets the minimum for Integer and Decimal SemanticData types.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        int? Min { get; }

        /// <summary>
        /// Gets the precision for Decimal SemanticData type.
        /// </summary>
        /// <value>
        /// The overall number of digits allowed. (left + right - doesn’t include leading and trailing zeros for the integer part.
        /// </value>
        int Precision { get; }

        /// <summary>
        /// Gets the scale for Decimal SemanticData type.
        /// </summary>
        /// <value>
        /// The number of decimals allowed.
        /// </value>
        int Scale { get; }

        /// <summary>
        /// Gets With uppercase for SemanticData.String type. All values will be compulsorily converted to capital letters at save time.
        /// </summary>
        /// <value>
        ///  The uppercase.
        /// </value>
        int Uppercase { get; }

        /// <summary>
        /// Gets a value indicating whether [digit group separation enabled].
        /// </summary>
        /// <value>
        ///   <c>True</c> if [digit group separation enabled]; otherwise, <c>False</c>.
        /// </value>
        bool IsDigitGroupSeparationEnabled { get; }

        /// <summary>
        /// Gets or sets the semantic data extended.
        /// </summary>
        /// <value>
        /// The semantic data extended.
        /// </value>
        SemanticDataExtended SemanticDataExtended { get; set; }
    }
}
