using System;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// Represents a sortable item.
    /// </summary>
    public interface ISortableItem
    {
        /// <summary>
        /// Gets or sets the item identifier.
        /// </summary>
        long ItemId { get; set; }

        /// <summary>
        /// Gets or sets the predecessor item identifier.
        /// </summary>
        Nullable<long> PredecessorItemId { get; set; }
    }
}
