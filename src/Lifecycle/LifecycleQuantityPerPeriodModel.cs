/*
 * Observable quantity for one period, holding a period number, its start date, a value and a
 * selection flag.
 */
using Sap.Plc.Common.Contracts;
using System;

namespace Sap.Plc.DataModel.Lifecycle
{
    public class LifecycleQuantityPerPeriodModel : ObservableObject
    {
        private int from;
        private DateTime fromDate;
        private decimal value;
        private bool isPeriodSelected;

        public int From
        {
            get => from;
            set => Set(ref from, value);
        }

        public DateTime FromDate
        {
            get => fromDate;
            set => Set(ref fromDate, value);
        }

        public decimal Value
        {
            get => value;
            // The this prefix is needed because the setter's implicit value parameter hides the
            // field of the same name.
            set => Set(ref this.value, value);
        }

        public bool IsPeriodSelected
        {
            get => isPeriodSelected;
            set => isPeriodSelected = value;
        }
    }
}
