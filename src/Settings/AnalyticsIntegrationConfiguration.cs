/*
 * A setting of type AnalyticsIntegration that holds an analytic content string, assigned through
 * Set, plus two collections of AoInaConnection and AoBipConnection items.
 */
using Sap.Plc.DataModel.AoConnection;
using System.Collections.ObjectModel;

namespace Sap.Plc.DataModel.Settings
{
    public class AnalyticsIntegrationConfiguration : SettingModel
    {
        private string analyticContent;
        /// <summary>
        /// Get-only, so the collection instance is fixed; callers change its contents rather than
        /// replace it.
        /// </summary>
        public ObservableCollection<AoInaConnection> AoInaConnectionItem { get; } = new ObservableCollection<AoInaConnection>();
        public ObservableCollection<AoBipConnection> AoBipConnectionItem { get; } = new ObservableCollection<AoBipConnection>();

        public AnalyticsIntegrationConfiguration() : base(SettingsType.AnalyticsIntegration)
        {
        }

        public string AnalyticContent
        {
            get => analyticContent;
            set => Set(ref analyticContent, value);
        }
    }
}
