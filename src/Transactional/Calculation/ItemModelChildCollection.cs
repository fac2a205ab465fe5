namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// The children of a persisted item.
    /// </summary>
    public class ItemModelChildCollection : ItemChildCollection<ItemModel>
    {
        public ItemModelChildCollection(ItemModel owner, params ItemModel[] initialChildren)
            : base(owner, initialChildren)
        {
        }
    }
}
