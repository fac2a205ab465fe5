using System;
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// ItemModel's costing result.
    /// </summary>
    public class CalculationResult : ObservableObject, ICloneable
    {
        /// <summary>
        /// All six portions are nullable so "not calculated" stays distinct from a calculated zero;
        /// the totals below erase that difference.
        /// </summary>
        private decimal? fixedPortion;
        private decimal? variablePortion;
        private decimal? fixedPortion2;
        private decimal? variablePortion2;
        private decimal? fixedPortion3;
        private decimal? variablePortion3;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationResult"/> class. Without parameters.
        /// </summary>
        public CalculationResult() : this(null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationResult"/> class.
        /// </summary>
        /// <param name="fixedPortion">
        /// The costing result's fixed portion.
        /// </param>
        /// <param name="variablePortion">
        /// The costing result's variable portion.
        /// </param>
        /// <param name="fixedPortion2">
        /// The second costing result's fixed portion.
        /// </param>
        /// <param name="variablePortion2">
        /// The second costing result's variable portion.
        /// </param>
        /// <param name="fixedPortion3">
        /// The third costing result's fixed portion.
        /// </param>
        /// <param name="variablePortion3">
        /// The third costing result's variable portion.
        /// </param>
        public CalculationResult(decimal? fixedPortion, decimal? variablePortion, decimal? fixedPortion2, decimal? variablePortion2, decimal? fixedPortion3, decimal? variablePortion3)
        {
            // Goes through the protected setters, so a fresh instance already raises change
            // notifications for each portion and total.
            this.FixedPortion = fixedPortion;
            this.VariablePortion = variablePortion;
            this.FixedPortion2 = fixedPortion2;
            this.VariablePortion2 = variablePortion2;
            this.FixedPortion3 = fixedPortion3;
            this.VariablePortion3 = variablePortion3;
        }

        /// <summary>
        /// The fixed portion of the costing result.
        /// </summary>
        public decimal? FixedPortion
        {
            get => this.fixedPortion;
            protected set
            {
                this.Set(ref this.fixedPortion, value);
                // Total has no backing field, so each portion setter must announce it; dropping
                // this leaves bound totals stale.
                this.OnChanged(nameof(this.Total));
            }
        }

        /// <summary>
        /// The variable portion of the costing result.
        /// </summary>
        public decimal? VariablePortion
        {
            get => this.variablePortion;
            protected set
            {
                this.Set(ref this.variablePortion, value);
                this.OnChanged(nameof(this.Total));
            }
        }

        /// <summary>
        /// Total of the fixed and variable portion.
        /// </summary>
        public decimal? Total
        {
            // Null portions count as zero, so the total is never null: fixed null and variable 5
            // gives 5, and both null gives 0, not null.
            get => this.FixedPortion.GetValueOrDefault() + this.VariablePortion.GetValueOrDefault();
            // The setter ignores its value; it exists only so two-way bindings on the total do not
            // fail. The value is always derived from the two portions.
            set
            {
            }
        }

        /// <summary>
        /// The second fixed portion of the costing result.
        /// </summary>
        public decimal? FixedPortion2
        {
            get => this.fixedPortion2;
            protected set
            {
                this.Set(ref this.fixedPortion2, value);
                // Same pairing as the first total: either portion 2 setter must notify Total2.
                this.OnChanged(nameof(this.Total2));
            }
        }

        /// <summary>
        /// The second variable portion of the costing result.
        /// </summary>
        public decimal? VariablePortion2
        {
            get => this.variablePortion2;
            protected set
            {
                this.Set(ref this.variablePortion2, value);
                this.OnChanged(nameof(this.Total2));
            }
        }

        /// <summary>
        /// Total of the second fixed and variable portion.
        /// </summary>
        public decimal? Total2
        {
            get => this.FixedPortion2.GetValueOrDefault() + this.VariablePortion2.GetValueOrDefault();
            set
            {
            }
        }

        /// <summary>
        /// The third fixed portion of the costing result.
        /// </summary>
        public decimal? FixedPortion3
        {
            get => this.fixedPortion3;
            protected set
            {
                this.Set(ref this.fixedPortion3, value);
                // Same pairing as the first total: either portion 3 setter must notify Total3.
                this.OnChanged(nameof(this.Total3));
            }
        }

        /// <summary>
        /// The third variable portion of the costing result.
        /// </summary>
        public decimal? VariablePortion3
        {
            get => this.variablePortion3;
            protected set
            {
                this.Set(ref this.variablePortion3, value);
                this.OnChanged(nameof(this.Total3));
            }
        }

        /// <summary>
        /// Total of the third fixed and variable portion.
        /// </summary>
        public decimal? Total3
        {
            get => this.FixedPortion3.GetValueOrDefault() + this.VariablePortion3.GetValueOrDefault();
            set
            {
            }
        }

        /// <summary>
        /// Clear all the costings.
        /// </summary>
        public virtual void Clear()
        {
            // Clear resets every portion to null, not zero; the totals then read 0 but the
            // portions read as not calculated.
            this.Update(null, null, null, null, null, null);
        }

        /// <summary>
        /// Clone a new object instance.
        /// </summary>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public object Clone()
        {
            // Shallow copy: the event subscribers of the source are copied too, so handlers on the
            // original also fire for the clone.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Update the costing portions.
        /// </summary>
        /// <param name="fixedPortion">
        /// The fixed portion.
        /// </param>
        /// <param name="variablePortion">
        /// The variable portion
        /// </param>
        /// <param name="fixedPortion2">
        /// The fixed portion 2.
        /// </param>
        /// <param name="variablePortion2">
        /// The variable portion 2.
        /// </param>
        /// <param name="fixedPortion3">
        /// The fixed portion 3.
        /// </param>
        /// <param name="variablePortion3">
        /// The variable portion 3.
        /// </param>
        public virtual void Update(decimal? fixedPortion, decimal? variablePortion, decimal? fixedPortion2, decimal? variablePortion2, decimal? fixedPortion3, decimal? variablePortion3)
        {
            // Each pair of assignments raises the total notification twice, and the first one can
            // show a mixed state. For example, old (10, 5) updated to (20, 7) first reports 10 + 7
            // = 17 before reaching 27.
            this.VariablePortion = variablePortion;
            this.FixedPortion = fixedPortion;

            this.VariablePortion2 = variablePortion2;
            this.FixedPortion2 = fixedPortion2;

            this.VariablePortion3 = variablePortion3;
            this.FixedPortion3 = fixedPortion3;
        }
    }
}
