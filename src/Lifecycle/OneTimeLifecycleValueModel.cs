/*
 * Models one value of a one-time cost in a calculation at one period. The value is identified by
 * calculation id, one-time cost id and the From period index it inherits. Equals and GetHashCode
 * both use that triple, so two instances with the same ids and period count as one item in sets
 * and dictionaries.
 */
using System;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Lifecycle
{
    public class OneTimeLifecycleValueModel : LifecycleQuantityPerPeriodModel, IEquatable<OneTimeLifecycleValueModel>,IOneTimeLifecycleValueModelKey, IReadOnly
    {
        public OneTimeLifecycleValueModel(long calculationId, long oneTimeCostId, int from)
        {
            this.CalculationId = calculationId;
            this.OneTimeCostId = oneTimeCostId;
            this.From = from;
        }

        /// <summary>
        /// The new modifier hides the inherited Key, so code that holds this object as the base
        /// type reads the base key, not this triple.
        /// </summary>
        public new (long calculationId, long oneTimeCostId, int PeriodIndex) Key => (this.CalculationId, this.OneTimeCostId, this.From);

        public long CalculationId { get; }
        /// <summary>
        /// This id is settable yet is part of Key and the hash, so changing it while the object
        /// sits in a hashed collection breaks lookups.
        /// </summary>
        public long OneTimeCostId { get; set; }

        public bool IsReadOnly { get; set; }
        public bool HasLifecycleQuantity { get; set; }

        /// <summary>
        /// Every column follows the single IsReadOnly flag; columnId is ignored.
        /// </summary>
        public bool CheckAttributeIsReadOnly(string columnId)
        {
            return this.IsReadOnly;
        }

        public bool Equals(OneTimeLifecycleValueModel other)
        {
            if (other is null)
            {
                return false;
            }

            return this.CalculationId == other.CalculationId
                && this.OneTimeCostId == other.OneTimeCostId
                && this.From == other.From;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this == obj)
            {
                return true;
            }

            // Requires the exact runtime type, so an instance of a derived type never equals an
            // instance of this type.
            return obj.GetType() == this.GetType() && this.Equals(obj as OneTimeLifecycleValueModel);
        }

        public override int GetHashCode()
        {
            return this.Key.GetHashCode();
        }
    }
}
