using Sap.Plc.DataModel.Transactional.Calculation;
using System;

namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// Rules for where an item may be placed relative to a target item in the item tree.
    /// </summary>
    public static class ItemPositionExtensions
    {
        /// <summary>
        /// This method will resolve the position of a given target item
        /// </summary>
        /// <param name="itemPosition">A reference position for the target item</param>
        /// <param name="item">Item</param>
        /// <returns>The resolved position of the item</returns>
        public static ItemPosition ResolvePositionForTargetItem(this ItemPosition? itemPosition, ItemTempModel item)
        {
            // With no position given, a root target gets AsChild and any other target gets After.
            // No sibling can be placed next to a root.
            return !itemPosition.HasValue ? (item.Parent == null ? ItemPosition.AsChild : ItemPosition.After) : itemPosition.Value;
        }

        /// <summary>
        /// This method returns the target item and its (0-based) insert index for a given position
        /// </summary>
        /// <param name="itemPosition">A reference position for the target item</param>
        /// <param name="target">The target item.</param>
        /// <returns>A tuple of <see cref="Tuple{T1,T2}"/>, where Item1 is the ItemTempModel and Item2 the insert index</returns>
        public static Tuple<ItemTempModel, int> GetInsertParentAndIndexForItemPosition(
            this ItemPosition itemPosition, ItemTempModel target)
        {
            ItemTempModel effectiveParent = null;
            var insertIndex = 0;
            switch (itemPosition) {
                case ItemPosition.After:
                    effectiveParent = target.Parent;
                    // Needs target.Parent to be set, so check the position with
                    // IsValidInsertPosition first. On a root this throws a NullReferenceException.
                    insertIndex = effectiveParent.ChildItems.IndexOf(target) + 1;
                    break;
                case ItemPosition.Before:
                    effectiveParent = target.Parent;
                    insertIndex = effectiveParent.ChildItems.IndexOf(target);
                    break;
                case ItemPosition.AsChild:
                    effectiveParent = target;
                    insertIndex = 0;
                    break;
            }
            return Tuple.Create(effectiveParent, insertIndex);
        }

        /// <summary>
        /// This method determines if a given insert position is valid or not
        /// </summary>
        /// <param name="itemPosition">The position to be evaluated</param>
        /// <param name="target">The target object for the given position</param>
        /// <returns>true, if position is valid, false otherwise</returns>
        public static bool IsValidInsertPosition(this ItemPosition itemPosition, ItemTempModel target)
        {
            // Section 1: target is root item:
            if (target.Parent == null) {
                if (itemPosition.Equals(ItemPosition.After) || itemPosition.Equals(ItemPosition.Before)) {
                    return false;
                }
            }

            // Section 2: target is actual item
            // we only allow as-child inserts for items which manage their children by themselves
            if(itemPosition == ItemPosition.AsChild) {
                // Items that take their children from a referenced version cannot get children by
                // hand.
                if(target.ItemCategory?.Template == ItemCategoryTemplate.ReferencedVersion) {
                    return false;
                }
            }

            return true;
        }
    }
}
