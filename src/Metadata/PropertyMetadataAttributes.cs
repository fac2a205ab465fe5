using System;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// This class maintains all the item Category attributes.
    /// </summary>
    public class PropertyMetadataAttributes : ObservableObject, ICloneable
    {
        private bool isReadOnly;

        /// <summary>
        /// Gets a default metadata for material attributes.
        /// </summary>
        public static PropertyMetadataAttributes Default { get; } =
            new PropertyMetadataAttributes(-1, false, false, false, false, true, false, null, false);

        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        public ItemCategoryTemplate ItemCategoryId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this has child item categories.
        /// </summary>
        public bool HasChildren { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is mandatory.
        /// </summary>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get => this.isReadOnly;
            set => this.Set(ref this.isReadOnly, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is transferable.
        /// </summary>
        public bool IsTransferable { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the creation date time.
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the creation user.
        /// </summary>
        public string CreatedByUser { get; set; }

        /// <summary>
        /// Gets or sets the last change date time.
        /// </summary>
        public DateTime? LastModifiedOn { get; set; }

        /// <summary>
        /// Gets or sets the last change user.
        /// </summary>
        public string LastModifiedByUser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property has a formula.
        /// </summary>
        public bool HasFormula { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyMetadataAttributes"/> class.
        /// </summary>
        /// <param name="itemCategoryId">The item category id.</param>
        /// <param name="hasChildren">if set to <c>true</c> [has children].</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        /// <param name="isMandatory">if set to <c>true</c> [is mandatory].</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <param name="isTransferable">if set to <c>true</c> [is transferable].</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="hasFormula">if set to <c>true</c> [has formula].</param>
        public PropertyMetadataAttributes(
            int itemCategoryId = -1,
            bool hasChildren = false,
            bool isActive = false,
            bool isVisible = false,
            bool isMandatory = false,
            bool isReadOnly = true,
            bool isTransferable = false,
            string defaultValue = null,
            bool hasFormula = false)
        {
            // The integer is cast without a range check, so any value, including -1, becomes an
            // ItemCategoryTemplate.
            this.ItemCategoryId = (ItemCategoryTemplate)itemCategoryId;
            this.HasChildren = hasChildren;
            // isActive is accepted but not stored anywhere.
            this.IsVisible = isVisible;
            this.IsMandatory = isMandatory;
            this.IsReadOnly = isReadOnly;
            this.IsTransferable = isTransferable;
            this.DefaultValue = defaultValue;
            this.HasFormula = hasFormula;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Cloned instance of PropertyMetadataAttributes</returns>
        public object Clone()
        {
            // Shallow copy; all members are values or strings, so the copy is independent except
            // for shared string instances.
            return this.MemberwiseClone();
        }
    }
}
