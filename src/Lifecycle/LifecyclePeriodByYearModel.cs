/*
 * Represents one year of a project's lifecycle, keyed by project id and year. It carries a
 * selection flag, a period interval and an array of twelve month entries that is built on first
 * read. The key is recomputed from ProjectId and Year on every read, so changing either property
 * changes the key.
 */
using System;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.Utilities.Enums;

namespace Sap.Plc.DataModel.Lifecycle
{
    public class LifecyclePeriodByYearModel : ObservableObject, IModelKey<(string projectId, int year)>
    {
        private int year;
        private string projectId;
        private bool isYearSelected;
        private LifecyclePeriodInterval period;

        public (string projectId, int year) Key => (this.ProjectId, this.Year);

        public int Year { get => this.year; set => this.Set(ref this.year, value); }

        public bool IsYearSelected { get => this.isYearSelected; set => this.Set(ref this.isYearSelected, value); }
        public string ProjectId
        {
            get => this.projectId; set => this.Set(ref this.projectId, value);
        }

        public LifecyclePeriodInterval Period { get => this.period; set => this.Set(ref this.period, value); }

        private LifecyclePeriodByMonthModel[] months;

        public LifecyclePeriodByMonthModel[] Months
        {
            get
            {
                // On first read, builds twelve unchecked entries. Entry i takes the i-th value of
                // Enum.GetValues, which is sorted by underlying value, so the enum must declare at
                // least twelve values or GetValue throws.
                if (this.months == null)
                {
                    this.months = new LifecyclePeriodByMonthModel[12];
                    for (int i = 0; i < 12; i++)
                    {
                        this.months[i] = new LifecyclePeriodByMonthModel { IsMonthChecked = false, Month = (LifecycleMonths)Enum.GetValues(typeof(LifecycleMonths)).GetValue(i) };
                    }
                }

                return this.months;
            }
            // Replaces the whole array. Assigning null makes the next read rebuild twelve fresh
            // unchecked entries.
            set => this.Set(ref this.months, value);
        }
    }
}
