/*
 * Wraps a Dictionary and raises CollectionChanged after each add, replace, remove or clear, with
 * the changed entries given as KeyValuePair items. Reads, lookups and enumeration go straight to
 * the inner dictionary and raise nothing. The indexer setter and the pair overload of Add both end
 * in Add(key, value) for new keys. Remove(pair) checks the exact pair before removing by key, so
 * every change path raises its event through OnCollectionChanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Sap.Plc.Common.Contracts.Interfaces;

namespace Sap.Plc.Common.Contracts
{
    /// <summary>
    /// A dictionary that raises CollectionChanged when entries are added, replaced or removed.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IObservableDictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public TValue this[TKey key]
        {
            get => this.dictionary[key];
            set
            {
                // An existing key is reported as a Replace carrying the new and the old pair. A
                // new key goes through Add, so it is reported as an Add instead.
                if (this.dictionary.TryGetValue(key, out var oldValue))
                {
                    this.dictionary[key] = value;
                    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace,
                        new KeyValuePair<TKey, TValue>(key, value), new KeyValuePair<TKey, TValue>(key, oldValue)));
                }
                else
                {
                    this.Add(key, value);
                }
            }
        }

        public ICollection<TKey> Keys => this.dictionary.Keys;

        public ICollection<TValue> Values => this.dictionary.Values;

        IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys => this.dictionary.Keys;

        IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values => this.dictionary.Values;

        public int Count => this.dictionary.Count;

        public bool IsReadOnly => false;

        public void Add(TKey key, TValue value)
        {
            // Dictionary.Add throws on a duplicate key before any event is raised, so listeners
            // never see a failed add.
            this.dictionary.Add(key, value);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new KeyValuePair<TKey, TValue>(key, value)));
        }

        public void Add(KeyValuePair<TKey, TValue> item) => this.Add(item.Key, item.Value);

        public bool Remove(TKey key)
        {
            // A missing key returns false with no event. The value is read first so the Remove
            // event can carry the removed pair.
            if (!this.dictionary.TryGetValue(key, out var value))
            {
                return false;
            }

            this.dictionary.Remove(key);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new KeyValuePair<TKey, TValue>(key, value)));
            return true;
        }

        /// <summary>
        /// Removes only when both key and value match. For example, with the entry a=1, Remove((a,
        /// 2)) returns false and leaves a in place.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item) => this.Contains(item) && this.Remove(item.Key);

        public void Clear()
        {
            this.dictionary.Clear();
            // Reset carries no items, so listeners must read the dictionary again. It is raised
            // even when the dictionary was already empty.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool ContainsKey(TKey key) => this.dictionary.ContainsKey(key);

        public bool Contains(KeyValuePair<TKey, TValue> item) => ((ICollection<KeyValuePair<TKey, TValue>>)this.dictionary).Contains(item);

        public bool TryGetValue(TKey key, out TValue value) => this.dictionary.TryGetValue(key, out value);

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) => ((ICollection<KeyValuePair<TKey, TValue>>)this.dictionary).CopyTo(array, arrayIndex);

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => this.dictionary.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            this.CollectionChanged?.Invoke(this, e);
        }
    }
}
