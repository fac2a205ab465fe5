using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Sap.Plc.Common.Contracts.Interfaces;

namespace Sap.Plc.Common.Contracts
{
    /// <summary>
    /// An observable collection that adds and removes several items with one Reset notification.
    /// </summary>
    public class ObservableCollectionExtension<T> : ObservableCollection<T>, IObservableCollectionExtension<T>
    {
        public ObservableCollectionExtension()
        {
        }

        public ObservableCollectionExtension(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                this.Items.Add(item);
            }

            this.Refresh(true);
        }

        /// <summary>
        /// Removes the items; the sequence is read first, so it may be a view of this collection.
        /// </summary>
        public void RemoveRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                this.Items.Remove(item);
            }

            this.Refresh(true);
        }

        /// <summary>
        /// Reports the item as replaced by itself, so views bound to it read it again.
        /// </summary>
        public void NotifyItemChanged(T item)
        {
            var index = this.IndexOf(item);
            if (index >= 0)
            {
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, item, index));
            }
        }

        /// <summary>
        /// Raises a Reset so bound views read the whole collection again; with countChanged the
        /// Count and indexer are reported as well.
        /// </summary>
        public void Refresh(bool countChanged)
        {
            if (countChanged)
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.Count)));
            }

            this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
