/*
 * An ApplicationHelp setting that holds one URL string, assigned through Set.
 */
namespace Sap.Plc.DataModel.Settings
{
    public class HelpLinkConfiguration : SettingModel
    {
        private string url;

        public HelpLinkConfiguration() : base(SettingsType.ApplicationHelp)
        {
        }

        public string Url
        {
            get => url;
            set => Set(ref url, value);
        }
    }
}
