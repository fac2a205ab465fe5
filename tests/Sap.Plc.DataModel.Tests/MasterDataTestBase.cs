using System;
using System.Globalization;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// Texts are keyed by UI culture and parsed annotations: run under en-US, registry initialized.
    /// </summary>
    public abstract class MasterDataTestBase : IDisposable
    {
        private readonly CultureInfo previousUiCulture = CultureInfo.CurrentUICulture;

        protected MasterDataTestBase()
        {
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            MetadataRegistry.Clear();
            MetadataRegistry.Initialize().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            CultureInfo.CurrentUICulture = this.previousUiCulture;
        }
    }
}
