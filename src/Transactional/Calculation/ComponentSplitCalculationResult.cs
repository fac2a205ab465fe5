/*
 * Holds three parallel groups of split results, each a nullable comparison total with a double
 * maximum, minimum and normalized value, on top of the base calculation result. Every setter
 * passes its new value and property name to the inherited Set helper, and Clear returns all twelve
 * values to zero after clearing the base.
 */
namespace Sap.Plc.DataModel.Transactional.Calculation
{
	using System;

	public class ComponentSplitCalculationResult : CalculationResult
	{
        /// <summary>
        /// Starting at 0m rather than null means a new instance matches one that has just been
        /// cleared. Null appears only when a caller assigns it.
        /// </summary>
        private Decimal? comparisonTotal = 0m;
        public Decimal? ComparisonTotal
		{
			get => this.comparisonTotal;
			set => this.Set(ref this.comparisonTotal, value, nameof(ComparisonTotal));
		}

		private Double maxRange;
		public Double MaxRange
		{
			get => this.maxRange;
			set => this.Set(ref this.maxRange, value, nameof(MaxRange));
		}

		private Double minRange;
		public Double MinRange
		{
			get => this.minRange;
			set => this.Set(ref this.minRange, value, nameof(MinRange));
		}

		private Double normalizedValue;
		public Double NormalizedValue
		{
			get => this.normalizedValue;
			set => this.Set(ref this.normalizedValue, value, nameof(NormalizedValue));
		}

		/// <summary>
		/// The second group repeats the first group's four-value layout and zero start.
		/// </summary>
		private Decimal? comparisonTotal2 = 0m;
		public Decimal? ComparisonTotal2
		{
			get => this.comparisonTotal2;
			set => this.Set(ref this.comparisonTotal2, value, nameof(ComparisonTotal2));
		}

		private Double maxRange2;
		public Double MaxRange2
		{
			get => this.maxRange2; 
			set => this.Set(ref this.maxRange2, value, nameof(MaxRange2));
		}

		private Double minRange2;
		public Double MinRange2
		{
			get => this.minRange2;
			set => this.Set(ref this.minRange2, value, nameof(MinRange2)); 
		}

		private Double normalizedValue2;
		public Double NormalizedValue2
		{
			get => this.normalizedValue2; 
			set => this.Set(ref this.normalizedValue2, value, nameof(NormalizedValue2));
		}

		/// <summary>
		/// The third group follows the same layout again.
		/// </summary>
		private Decimal? comparisonTotal3 = 0m;
		public Decimal? ComparisonTotal3
		{
			get => this.comparisonTotal3;
			set => this.Set(ref this.comparisonTotal3, value, nameof(ComparisonTotal3));
		}

		private Double maxRange3;
		public Double MaxRange3
		{
			get => this.maxRange3;
			set => this.Set(ref this.maxRange3, value, nameof(MaxRange3));
		}

		private Double minRange3;
		public Double MinRange3
		{
			get => this.minRange3;
			set => this.Set(ref this.minRange3, value, nameof(MinRange3));
		}

		private Double normalizedValue3;
		public Double NormalizedValue3
		{
			get => this.normalizedValue3;
			set => this.Set(ref this.normalizedValue3, value, nameof(NormalizedValue3));
		}

		/// <summary>
		/// The base is cleared first, then each group is reset through its setters. Totals go to
		/// 0m, not null, so callers can still tell an explicit null apart from a reset.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			this.MaxRange = 0;
			this.MinRange = 0;
			this.NormalizedValue = 0;
			this.ComparisonTotal = 0m;

			this.MaxRange2 = 0;
			this.MinRange2 = 0;
			this.NormalizedValue2 = 0;
			this.ComparisonTotal2 = 0m;

            this.MaxRange3 = 0;
			this.MinRange3 = 0;
			this.NormalizedValue3 = 0;
			this.ComparisonTotal3 = 0m;
		}
	}
}
