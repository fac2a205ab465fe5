namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// An item of an item tree: it knows its parent and holds its children.
    /// </summary>
    /// <typeparam name="T">The item type of the tree.</typeparam>
    public abstract class ItemHierarchicalBaseModel<T> : ItemBaseModel
        where T : ItemHierarchicalBaseModel<T>
    {
        protected ItemHierarchicalBaseModel(long id)
            : base(id)
        {
        }

        /// <summary>
        /// Gets the item that holds this item as a child; null for a root item.
        /// </summary>
        public T Parent { get; internal set; }

        /// <summary>
        /// Gets the children of this item; adding a child makes this item its parent.
        /// </summary>
        public IItemChildCollection<T> ChildItems { get; protected set; }
    }
}
