/*
 * Holds the default master data choices (controlling area, company code, plant, currency,
 * component split and costing sheet) plus an optional lifecycle period interval. Each is stored in
 * a backing field and assigned through the base class's Set. The setters are independent: nothing
 * here checks that the plant, company code and controlling area fit together, or clears one when
 * another changes.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Master.Sheet;
using Sap.Plc.DataModel.Master.Split;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Settings
{
    public class DefaultSettings : ObservableObject
    {
        private ControllingArea controllingArea;
        private CompanyCode companyCode;
        private Plant plant;
        private Currency currency;
        private ComponentSplit componentSplit;
        private CostingSheet costingSheet;
        /// <summary>
        /// Nullable, so having no interval chosen stays distinct from every enum value.
        /// </summary>
        private LifecyclePeriodInterval? lifecyclePeriodInterval;
        public ControllingArea ControllingArea
        {
            get => controllingArea;
            set => Set(ref controllingArea, value);
        }

        public CompanyCode CompanyCode
        {
            get => companyCode;
            set => Set(ref companyCode, value);
        }

        public Plant Plant
        {
            get => plant;
            set => Set(ref plant, value);
        }

        public Currency Currency
        {
            get => currency;
            set => Set(ref currency, value);
        }

        public ComponentSplit ComponentSplit
        {
            get => componentSplit;
            set => Set(ref componentSplit, value);
        }
        public CostingSheet CostingSheet
        {
            get => costingSheet;
            set => Set(ref costingSheet, value);
        }

        public LifecyclePeriodInterval? LifecyclePeriodInterval
        {
            get => lifecyclePeriodInterval;
            set => Set(ref lifecyclePeriodInterval, value);
        }
    }
}
