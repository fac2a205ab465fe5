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
    }
}
