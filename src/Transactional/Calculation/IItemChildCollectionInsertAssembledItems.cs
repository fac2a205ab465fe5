namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// Item Child Collection Insert Assembled Items.
    /// </summary>
    /// <seealso cref="IItemChildCollection{TItem}" />
    public interface IItemChildCollectionInsertAssembledItems<TItem>
    {
        /// <summary>
        /// Inserts the specified items at a specific index in the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which the item should be inserted.</param>
        /// <param name="children">The items to insert at the specified index in the collection.</param>
        /// <remarks>It takes care about the metadata consumption.</remarks>
        void InsertAssembledItems(int index, params TItem[] children);
    }
}
