/*
 * A VariantsSettings setting that holds the maximum number of variants as an integer, stored
 * through Set without any range check.
 */
namespace Sap.Plc.DataModel.Settings
{
    public class NumberOfVariantsSettingModel : SettingModel
    {
        private int maxNumberOfVariants;

        public NumberOfVariantsSettingModel() : base(SettingsType.VariantsSettings)
        {
        }

        public int MaxNumberOfVariants
        {
            get => maxNumberOfVariants;
            set => Set(ref maxNumberOfVariants, value);
        }
    }
}
