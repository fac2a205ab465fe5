namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// The children of an item of an open calculation version.
    /// </summary>
    public class ItemTempModelChildCollection : ItemChildCollection<ItemTempModel>, IItemChildCollectionInsertAssembledItems<ItemTempModel>
    {
        public ItemTempModelChildCollection(ItemTempModel owner, params ItemTempModel[] initialChildren)
            : base(owner, initialChildren)
        {
        }

        /// <inheritdoc />
        /// <remarks>When the owner becomes an assembly, its metadata attributes are selected anew.</remarks>
        public void InsertAssembledItems(int index, params ItemTempModel[] children)
        {
            var wasAssembly = this.Owner.IsAssembly;
            foreach (var child in children)
            {
                this.Insert(index++, child);
            }

            if (!wasAssembly && this.Owner.IsAssembly)
            {
                this.Owner.AdjustMetadataAttributesInItem();
            }
        }
    }
}
