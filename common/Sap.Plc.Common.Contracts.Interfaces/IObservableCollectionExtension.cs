using System.Collections.Generic;
using System.Collections.Specialized;

namespace Sap.Plc.Common.Contracts.Interfaces
{
    /// <summary>
    /// An observable list that can add and remove several items at once.
    /// </summary>
    public interface IObservableCollectionExtension<T> : IList<T>, INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> items);

        void RemoveRange(IEnumerable<T> items);
    }
}
