using System.Collections.Generic;
using System.Collections.Specialized;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// The children of an item.
    /// </summary>
    /// <typeparam name="TItem">The item type of the tree.</typeparam>
    public interface IItemChildCollection<TItem> : IList<TItem>, INotifyCollectionChanged
    {
    }
}
