using System.Globalization;
using System.Runtime.CompilerServices;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// The library keeps process-wide state (metadata registry, default settings, pools, the
    /// current user): the tests that set it up run one after another in this collection.
    /// </summary>
    [CollectionDefinition(Name)]
    public class ProcessState
    {
        public const string Name = "Process-wide state";

        /// <summary>
        /// As a caller does first, the tests run under a named UI culture: master data texts are
        /// kept per UI culture, and the invariant culture has no name for them.
        /// </summary>
        [ModuleInitializer]
        internal static void SetUiCulture()
        {
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo("en-US");
        }
    }
}
