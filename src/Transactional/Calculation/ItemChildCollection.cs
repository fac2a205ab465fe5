using System.Collections.ObjectModel;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// Children of an item: an item that is inserted gets the owner as its parent, and an item
    /// that is removed loses it.
    /// </summary>
    /// <typeparam name="T">The item type of the tree.</typeparam>
    public abstract class ItemChildCollection<T> : ObservableCollection<T>, IItemChildCollection<T>
        where T : ItemHierarchicalBaseModel<T>
    {
        protected ItemChildCollection(T owner, T[] initialChildren)
        {
            this.Owner = owner;
            foreach (var child in initialChildren ?? new T[0])
            {
                this.Add(child);
            }
        }

        public T Owner { get; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Parent = this.Owner;
        }

        protected override void SetItem(int index, T item)
        {
            this.Release(this[index]);
            base.SetItem(index, item);
            item.Parent = this.Owner;
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            this.Release(item);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                this.Release(item);
            }

            base.ClearItems();
        }

        private void Release(T item)
        {
            if (item.Parent == this.Owner)
            {
                item.Parent = null;
            }
        }
    }
}
