/*
 * Orders items into the chain defined by each item's PredecessorItemId. It starts from the single
 * item with no predecessor and repeatedly appends the item whose predecessor is the one last
 * added. If that walk misses any item, the result is replaced by all items sorted by ItemId, and a
 * warning is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Sap.Plc.Common.Utilities.Logger;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Utilities
{
    public static class PredecessorSorter
    {
        private static readonly ILogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType!);

        public static IEnumerable<T> SortByPredecessor<T>(this IEnumerable<T> source) where T: ISortableItem
        {
            // Null or single-item input is returned as is, not copied into a new list.
            if (source == null || source.Count() < 2)
            {
                return source;
            }

            List<T> sortedList = new List<T>();

            // For a reference-type T, a missing or duplicated head yields null here, which is
            // still added; the loop then stops at once and the count mismatch forces the ItemId
            // fallback.
            var previousModel = GetSingleHeadModel(source);

            sortedList.Add(previousModel);

            while (previousModel != null)
            {
                // Only the first successor is taken: if items 2 and 3 both name 1 as predecessor,
                // 3 is never reached, the count falls short, and the fallback applies.
                previousModel = source.FirstOrDefault(x => x.PredecessorItemId == previousModel.ItemId);

                if (previousModel != null)
                {
                    sortedList.Add(previousModel);
                }
            }

            // The return value is not needed because the method rewrites sortedList in place.
            HandleIncompleteSorting(source, sortedList);

            return sortedList;
        }

        private static IEnumerable<T> HandleIncompleteSorting<T>(IEnumerable<T> source, List<T> sortedList) where T : ISortableItem
        {
            // For example, with 4 source items and a chain that reached only 3, the list is
            // cleared and refilled with all 4 ordered by ItemId.
            if (sortedList.Count != source.Count())
            {
                log.Warn("Sorting child items has failed, because no or multiple heads or orphaned nodes are found. Use default sorting by item id");
                sortedList.Clear();
                sortedList.AddRange(source.OrderBy(i=>i.ItemId));
            }

            return sortedList;
        }

        private static T? GetSingleHeadModel<T>(IEnumerable<T> list) where T : ISortableItem
        {
            try
            {
                // Single throws InvalidOperationException for zero or several matches, which the
                // catch below turns into default.
                return list.Single(x => !x.PredecessorItemId.HasValue);
            }
            catch (InvalidOperationException e)
            {
                log.Warn("None or multiple heads where found", e);
                return default;
            }
        }
    }
}
