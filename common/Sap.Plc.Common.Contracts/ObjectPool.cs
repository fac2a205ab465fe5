using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Sap.Plc.Common.Contracts
{
    /// <summary>
    /// A keyed, process-wide cache of objects. Adding and removing an object raises
    /// CollectionChanged and PropertyChanged, so lists built from the pool can follow it.
    /// </summary>
    public class ObjectPool<TKey, TValue> : INotifyCollectionChanged, INotifyPropertyChanged
    {
        private readonly Dictionary<TKey, TValue> objects = new Dictionary<TKey, TValue>();
        private readonly object lockObject = new object();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a snapshot of the keys.
        /// </summary>
        public IReadOnlyCollection<TKey> Keys
        {
            get
            {
                lock (this.lockObject)
                {
                    return this.objects.Keys.ToList();
                }
            }
        }

        /// <summary>
        /// Gets a snapshot of the pooled objects.
        /// </summary>
        public IReadOnlyCollection<TValue> Values
        {
            get
            {
                lock (this.lockObject)
                {
                    return this.objects.Values.ToList();
                }
            }
        }

        /// <summary>
        /// Gets the object stored under the key, or the default value when there is none.
        /// </summary>
        public TValue GetObject(TKey key)
        {
            lock (this.lockObject)
            {
                return key != null && this.objects.TryGetValue(key, out var value) ? value : default(TValue);
            }
        }

        /// <summary>
        /// Stores the object under the key; an object already stored there is replaced.
        /// </summary>
        public void AddObject(TKey key, TValue value)
        {
            NotifyCollectionChangedEventArgs args;
            lock (this.lockObject)
            {
                if (this.objects.TryGetValue(key, out var oldValue))
                {
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldValue);
                }
                else
                {
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value);
                }

                this.objects[key] = value;
            }

            this.OnChanged(args);
        }

        public void RemoveObject(TKey key)
        {
            TValue value;
            lock (this.lockObject)
            {
                if (!this.objects.Remove(key, out value))
                {
                    return;
                }
            }

            this.OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value));
        }

        /// <summary>
        /// Gets a read-only copy of the pool.
        /// </summary>
        public IReadOnlyDictionary<TKey, TValue> GetDictionary()
        {
            lock (this.lockObject)
            {
                return new ReadOnlyDictionary<TKey, TValue>(new Dictionary<TKey, TValue>(this.objects));
            }
        }

        private void OnChanged(NotifyCollectionChangedEventArgs args)
        {
            this.CollectionChanged?.Invoke(this, args);
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Values)));
        }
    }
}
