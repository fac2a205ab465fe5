/*
 * Holds a process-wide table of placeholder/value pairs, grouped under string keys in a static
 * dictionary created by the static constructor. Add and Remove change the table, while
 * StaticPropertyChanged is raised only when a caller invokes Notify, so callers must call Notify
 * after changes for listeners to see them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Utilities.Enums;

namespace Sap.Plc.DataModel.Services
{
    public static class InteractiveResourcePlaceholderContainer
    {
        private static ObservableDictionary<string, List<(ResourcePlaceholder, string)>> resources;

        // Because they're static, in this case you have to specify it explicitly
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        static InteractiveResourcePlaceholderContainer()
        {
            resources = new ObservableDictionary<string, List<(ResourcePlaceholder, string)>>();
        }

        /// <summary>
        /// Exposes the live dictionary as read-only, so readers see later Add and Remove calls
        /// without getting a new instance.
        /// </summary>
        public static IReadOnlyDictionary<string, List<(ResourcePlaceholder, string)>> InteractivePlacehorlders
        {
            get => resources;
            set { }
        }

        public static void Add(string key, (ResourcePlaceholder, string) placeholderAndValue)
        {
            // Creates the list on first use of a key; entries under an existing key are appended
            // and never de-duplicated.
            if (!resources.ContainsKey(key))
            {
                resources[key] = new List<(ResourcePlaceholder, string)>();
            }

            resources[key].Add(placeholderAndValue);
        }

        public static void Remove(string key)
        {
            // Drops the whole list for a key; removing a single pair is not supported here.
            resources.Remove(key);
        }

        public static void Notify()
        {
            // Sender is null because the class is static; the property name tells listeners to
            // re-read InteractivePlacehorlders.
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(InteractivePlacehorlders)));
        }
    }
}
