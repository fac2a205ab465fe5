/*
 * Exercises a process-wide static container of resource placeholders keyed by string. Adding
 * collects entries per key, and the static change event is raised only on an explicit Notify, not
 * on Add, Remove or assigning the property. The test joins the shared process-state collection
 * because both the container and its event are static.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Utilities.Enums;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J39: the process-wide interactive resource placeholders.
    /// </summary>
    [Collection(ProcessState.Name)]
    public class InteractiveResourcePlaceholderTests
    {
        [Fact]
        public void PlaceholdersCollectPerKeyAndListenersAreToldOnlyOnNotify()
        {
            // A fresh GUID key keeps this test's entries apart from anything else held in the
            // static container.
            var key = "placeholder-test-" + Guid.NewGuid();
            var placeholder = default(ResourcePlaceholder);
            var told = new List<string>();
            void Listener(object sender, System.ComponentModel.PropertyChangedEventArgs args) => told.Add(args.PropertyName);
            InteractiveResourcePlaceholderContainer.StaticPropertyChanged += Listener;
            try
            {
                InteractiveResourcePlaceholderContainer.Add(key, (placeholder, "first"));
                // Adding the same pair twice keeps both copies, so the entries under a key behave
                // as a list, not a set.
                InteractiveResourcePlaceholderContainer.Add(key, (placeholder, "first"));
                // Assigning null does not empty the container: the assertion below still finds
                // both entries, and no listener is told.
                InteractiveResourcePlaceholderContainer.InteractivePlacehorlders = null;
                Assert.Empty(told);
                Assert.Equal(new[] { (placeholder, "first"), (placeholder, "first") }, InteractiveResourcePlaceholderContainer.InteractivePlacehorlders[key]);

                InteractiveResourcePlaceholderContainer.Notify();
                Assert.Equal(new[] { nameof(InteractiveResourcePlaceholderContainer.InteractivePlacehorlders) }, told);

                InteractiveResourcePlaceholderContainer.Remove(key);
                // Removing a key that is already gone does not throw.
                InteractiveResourcePlaceholderContainer.Remove(key);
                Assert.False(InteractiveResourcePlaceholderContainer.InteractivePlacehorlders.ContainsKey(key));
                Assert.Single(told);
            }
            finally
            {
                // The listener is unsubscribed and the key removed in finally, so a failed
                // assertion still leaves no handler or entry behind for other tests.
                InteractiveResourcePlaceholderContainer.StaticPropertyChanged -= Listener;
                InteractiveResourcePlaceholderContainer.Remove(key);
            }
        }
    }
}
