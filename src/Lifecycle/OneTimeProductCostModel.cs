/*
 * Models a one-time cost as assigned to one calculation, keyed by one-time cost id (the base Id)
 * and calculation id. It holds the amounts to distribute and not distributed, a distribution type
 * and a selection flag. It decides per grid column whether a cell is editable, combining the
 * selection flag with two flags about the project's distribution mode and existing quantities.
 * Column ids are matched as the uppercased class annotation, a dot, and the property annotation,
 * with the annotations read through MetadataAttributeParser and cached statically.
 */
using System;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Lifecycle
{
    [Metadata("Onetimecost_Calculation")]
    public class OneTimeProductCostModel : LifecycleModel, IModelKey<(long oneTimeCostId, long calculationId)>, IReadOnly, IEquatable<OneTimeProductCostModel>
    {
        #region Fields

        private bool isReadOnly;
        private bool isSelected;
        private decimal costToDistribute;
        private decimal costNotDistributed;
        private LifecycleDistributionProduct distributionType;

        /// <summary>
        /// Filled lazily on the first CheckAttributeIsReadOnly call and shared by all instances,
        /// since the annotations depend only on the type.
        /// </summary>
        private static string annotationForClass;
        private static string annotationForCostToDistribute;
        private static string annotationForIsSelected;
        private static string annotationForDistributionType;
        #endregion

        #region Constructors

        /// <summary>
        /// A null one-time cost id becomes 0 through GetValueOrDefault.
        /// </summary>
        public OneTimeProductCostModel(long? OneTimeCostId, long CalculationId)
            : base(OneTimeCostId.GetValueOrDefault())
        {
            this.CalculationId = CalculationId;
        }

        #endregion

        #region Properties

        public long CalculationId { get; private set; }

        [Metadata("IS_SELECTED")]
        public bool IsSelected
        {
            get => this.isSelected;
            set => this.Set(ref this.isSelected, value);
        }

        [Metadata("CALCULATION")]
        public override string CalculationName
        {
            get => base.CalculationName;
            set => base.CalculationName = value;
        }

        [Metadata("DISTRIBUTION_TYPE")]
        public LifecycleDistributionProduct DistributionType
        {
            get => this.distributionType;
            set => this.Set(ref this.distributionType, value);
        }
        [Metadata("COST_TO_DISTRIBUTE")]
        public decimal CostToDistribute
        {
            get => this.costToDistribute;
            set => this.Set(ref this.costToDistribute, value);
        }

        [Metadata("COST_NOT_DISTRIBUTED")]
        public decimal CostNotDistributed
        {
            get => this.costNotDistributed;
            set => this.Set(ref this.costNotDistributed, value);
        }

        /// <summary>
        /// Equals and GetHashCode use this pair, so two objects for the same cost and calculation
        /// compare equal even if their amounts differ.
        /// </summary>
        public (long oneTimeCostId, long calculationId) Key => (this.Id, this.CalculationId);

        public string LastModifiedBy { get; set; }

        public DateTime? LastModifiedOn { get; set; }


        public override bool IsReadOnly { get => this.isReadOnly; set => this.Set(ref this.isReadOnly, value); }

        public bool IsLifecycleDistributionProjectManual { get; set; }

        public bool HasLifecyleQuantitiesForCalculation { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null column id counts as editable. The comparison is case-sensitive against an
        /// uppercased id, so callers must pass uppercase column ids.
        /// </summary>
        public override bool CheckAttributeIsReadOnly(string columnId)
        {
            if (columnId == null)
            {
                return false;
            }

            annotationForClass = annotationForClass ?? MetadataAttributeParser.GetAnnotationForClass(typeof(OneTimeProductCostModel))?.ToUpper();
            annotationForCostToDistribute = annotationForCostToDistribute ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(OneTimeProductCostModel), nameof(this.CostToDistribute));
            annotationForIsSelected = annotationForIsSelected ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(OneTimeProductCostModel), nameof(this.IsSelected));
            annotationForDistributionType = annotationForDistributionType ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(OneTimeProductCostModel), nameof(this.DistributionType));

            // Editable only when distribution is manual and quantities exist. For example, manual
            // with no quantities gives !true || !false = true, so the column is read-only.
            if (columnId.Equals((annotationForClass + "." + annotationForCostToDistribute).ToUpper()))
            {
                return !this.IsLifecycleDistributionProjectManual || !this.HasLifecyleQuantitiesForCalculation;
            }

            // Read-only only when no quantities exist and the row is not selected. Selecting the
            // row or having quantities unlocks it.
            if (columnId.Equals((annotationForClass + "." + annotationForIsSelected).ToUpper()))
            {
                return !this.HasLifecyleQuantitiesForCalculation && !this.IsSelected;
            }

            // The distribution type can be edited only on a selected row.
            if (columnId.Equals((annotationForClass + "." + annotationForDistributionType).ToUpper()))
            {
                return !this.IsSelected;
            }

            // Any other column is editable.
            return false;
        }
        public bool Equals(OneTimeProductCostModel other)
        {
            if (other == null)
            {
                return false;
            }

            return this.Key.Item2 == other.Key.Item2 && this.Key.Item1 == other.Key.Item1;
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

            return obj.GetType() == this.GetType() && this.Equals(obj as OneTimeProductCostModel);
        }

        public override int GetHashCode()
        {
            return this.Key.GetHashCode();
        }

        #endregion
    }
}
