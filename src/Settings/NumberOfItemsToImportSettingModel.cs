/*
 * An ImportSettings setting that holds one integer import limit; no range check is made here, so
 * zero or negative values are stored as given.
 */
namespace Sap.Plc.DataModel.Settings
{
    public class NumberOfItemsToImportSettingModel : SettingModel
    {
        private int importLimit;

        public NumberOfItemsToImportSettingModel() : base(SettingsType.ImportSettings)
        {
        }

        public int ImportLimit
        {
            get => importLimit;
            set => Set(ref importLimit, value);
        }
    }
}
