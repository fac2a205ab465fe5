using System;
using System.Collections.Generic;
using System.Linq;

namespace Sap.Plc.Utilities.Extensions
{
    /// <summary>
    /// Sequence, collection and tree helpers.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True when the sequence is null or has no element.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>
        /// A sequence that holds the one item.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
        /// The first element, or the default when the sequence is null or empty.
        /// </summary>
        public static T FirstOrDefaultNullable<T>(this IEnumerable<T> source)
        {
            return source == null ? default(T) : source.FirstOrDefault();
        }

        /// <summary>
        /// Each element followed by all of its descendants, depth first.
        /// </summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> children)
        {
            if (source == null)
            {
                yield break;
            }

            foreach (var item in source)
            {
                yield return item;
                foreach (var descendant in children(item).Flatten(children))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Runs the action, depth first, on each element of the trees below the source that
        /// the predicate selects.
        /// </summary>
        public static void TreeMap<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> children, Action<T> action, Func<T, bool> predicate)
        {
            foreach (var item in source.Flatten(children).Where(predicate).ToList())
            {
                action(item);
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                collection.Add(item);
            }
        }

        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                collection.Remove(item);
            }
        }
    }
}
