/*
 * Holds one month entry of a lifecycle period for binding: a checked flag, the month value and a
 * description. Each setter goes through Set, so a change raises a notification.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.Utilities.Enums;

namespace Sap.Plc.DataModel.Lifecycle
{
    public class LifecyclePeriodByMonthModel : ObservableObject
    {
        private bool isMonthChecked;
        private LifecycleMonths month;
        private string description;

        public bool IsMonthChecked { get => this.isMonthChecked; set => this.Set(ref this.isMonthChecked, value); }
        public LifecycleMonths Month { get => this.month; set => this.Set(ref this.month, value); }
        public string Description { get => this.description; set => this.Set(ref this.description, value); }
    }
}
