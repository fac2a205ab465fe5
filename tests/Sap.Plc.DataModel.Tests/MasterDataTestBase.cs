using System;
using System.Globalization;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// Texts are keyed by UI culture and parsed annotations: the registry is initialized, and a test
    /// that switches the UI culture gets the previous one back.
    /// </summary>
    public abstract class MasterDataTestBase : IDisposable
    {
        private readonly CultureInfo previousUiCulture = CultureInfo.CurrentUICulture;

        protected MasterDataTestBase()
        {
            MetadataRegistry.Clear();
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            CultureInfo.CurrentUICulture = this.previousUiCulture;
        }
    }
}
