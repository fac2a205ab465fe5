using System;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// This class maintains all the Formula attributes.
    /// </summary>
    public class PropertyMetadataFormula : ObservableObject, ICloneable
    {
        /// <summary>
        /// Gets a default metadata for material attributes.
        /// </summary>
        public static PropertyMetadataFormula Default { get; } =
            new PropertyMetadataFormula();

        /// <summary>
        /// Gets or sets the FormulaId.
        /// </summary>
        public int FormulaId { get; set; }

        /// <summary>
        /// Gets or sets the Path.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the BusinessObject.
        /// </summary>
        public string BusinessObject { get; set; }

        /// <summary>
        /// Gets or sets the ColumnId.
        /// </summary>
        public string ColumnId { get; set; }

        /// <summary>
        /// Gets or sets the Item Category Id.
        /// </summary>
        public ItemCategoryTemplate ItemCategoryId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Formula is used in calculation or not.
        /// </summary>
        public bool IsFormulaUsed { get; set; }

        /// <summary>
        /// Gets or sets the FormulaString used in calculation.
        /// </summary>
        public string FormulaString { get; set; }

        /// <summary>
        /// Gets or sets the FormulaDescription.
        /// </summary>
        public string FormulaDescription { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyMetadataFormula"/> class.
        /// </summary>
        /// <param name="formulaId">Formula Id as int.</param>
        /// <param name="path">Operation path.</param>
        /// <param name="businessObject">Business Object.</param>
        /// <param name="columnId">Column Id.</param>
        /// <param name="itemCategoryId">Item category Id.</param>
        /// <param name="isFormulaUsed">Is Formula Used in calculation.</param>
        /// <param name="formulaString">Formula String.</param>
        /// <param name="formulaDescription">Formula Description.</param>
        public PropertyMetadataFormula(
            int formulaId = 0,
            string path = "",
            string businessObject = "",
            string columnId = "",
            int itemCategoryId = -1,
            bool isFormulaUsed = false,
            string formulaString = "",
            string formulaDescription = "")
        {
            this.FormulaId = formulaId;
            this.Path = path;
            this.BusinessObject = businessObject;
            this.ColumnId = columnId;
            // The integer is cast without a range check, as in PropertyMetadataAttributes.
            this.ItemCategoryId = (ItemCategoryTemplate)itemCategoryId;
            this.IsFormulaUsed = isFormulaUsed;
            this.FormulaString = formulaString;
            this.FormulaDescription = formulaDescription;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Cloned instance of PropertyMetadataFormula</returns>
        public object Clone()
        {
            // Shallow copy; only value types and strings are copied.
            return this.MemberwiseClone();
        }
    }
}
