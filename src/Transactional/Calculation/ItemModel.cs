namespace Sap.Plc.DataModel.Transactional.Calculation
{
    using System;
    using Sap.Plc.DataModel.Enums;
    using Sap.Plc.DataModel.Master;
    using Sap.Plc.DataModel.Metadata;

    [Metadata("ITEM_MODEL")]
    public class ItemModel : ItemHierarchicalBaseModel<ItemModel>
    {
        private CalculationVersionModel calculationVersion;

        internal ItemModel(long id, params ItemModel[] initialChildren) : base(id)
        {
            this.ChildItems = new ItemModelChildCollection(this, initialChildren);
        }

        /// <summary>
        /// Id -1 marks an item built without an id.
        /// </summary>
        internal ItemModel(params ItemModel[] initialChildren) : this(UndefinedId, initialChildren)
        {
        }

        /// <summary>
        /// Public constructor that ties the item to its calculation version; a calculation version
        /// item also becomes that version's root.
        /// </summary>
        public ItemModel(long id, CustomItemCategory category, CalculationVersionModel enclosingCalculationVersion)
            : this(id)
        {
            // The version is required here because a calculation version category writes RootItem on
            // it below.
            if (enclosingCalculationVersion == null)
            {
                throw new ArgumentNullException("enclosingCalculationVersion");
            }

            this.ItemCategory = category;
            this.calculationVersion = enclosingCalculationVersion;
            if (category.Template == ItemCategoryTemplate.CalculationVersion)
            {
                // Creating a second root item for the same version replaces the earlier one.
                this.calculationVersion.RootItem = this;
            }
        }

        /// <summary>
        /// Every item is treated as an assembly, whatever its category.
        /// </summary>
        public override bool IsAssembly => true;

        public CalculationVersionModel CalculationVersion { get => this.calculationVersion; set => this.Set(ref this.calculationVersion, value, nameof(CalculationVersion)); }

        public override CalculationVersionBaseModel GetCalculationVersionModel() => this.calculationVersion;
    }
}
