using System.Collections.Generic;
using System.Collections.Specialized;

namespace Sap.Plc.Common.Contracts.Interfaces
{
    /// <summary>
    /// A dictionary that reports the changes of its entries.
    /// </summary>
    public interface IObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyCollectionChanged
    {
    }
}
