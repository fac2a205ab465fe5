/*
 * Models a one-time cost at project level: its account, description, currency, the amount to
 * distribute with a fixed portion, an amount not distributed, and a distribution type. Properties
 * carrying Metadata attributes map to columns of the one-time cost project object. Identity comes
 * only from OneTimeCostId, exposed as Key, and drives Equals and GetHashCode. Description, amounts
 * and modification data take no part in equality.
 */
using System;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Lifecycle
{
    [Metadata("Onetimecost_Project")]
    public class OneTimeProjectCostModel : MetadataEnrichedObject, IModelKey<long>, IEquatable<OneTimeProjectCostModel>
    {
        #region Fields

        private string projectId;
        private string accountId;
        private long? oneTimeCostId;
        private Account account;
        private string description;
        private Currency currency;
        private decimal costToDistribute;
        private decimal costNotDistributed;
        private decimal fixedCostPortion;
        private LifecycleDistributionProject distributionType;

        #endregion

        #region Properties

        public long? OneTimeCostId
        {
            get => this.oneTimeCostId;
            set => this.Set(ref this.oneTimeCostId, value);
        }
        public string ProjectId
        {
            get => this.projectId;
            set => this.Set(ref this.projectId, value);
        }

        /// <summary>
        /// Kept separate from Account; setting one does not update the other.
        /// </summary>
        public string AccountId
        {
            get => this.accountId;
            set => this.Set(ref this.accountId, value);
        }

        [Metadata("ACCOUNT")]
        public Account Account
        {
            get => this.account;
            set => this.Set(ref this.account, value);
        }

        [Metadata("DESCRIPTION")]
        public string Description
        {
            get => this.description;
            set => this.Set(ref this.description, value);
        }


        [Metadata("COST_TO_DISTRIBUTE")]
        public decimal CostToDistribute
        {
            get => this.costToDistribute;
            set => this.Set(ref this.costToDistribute, value);
        }

        [Metadata("COST_CURRENCY_ID")]
        public Currency Currency
        {
            get => this.currency;
            set => this.Set(ref this.currency, value);
        }


        [Metadata("COST_FIXED_PORTION")]
        public decimal FixedCostPortion
        {
            get => this.fixedCostPortion;
            set => this.Set(ref this.fixedCostPortion, value);
        }

        [Metadata("DISTRIBUTION_TYPE")]
        public LifecycleDistributionProject DistributionType
        {
            get => this.distributionType;
            set => this.Set(ref this.distributionType, value);
        }
        [Metadata("COST_NOT_DISTRIBUTED")]
        public decimal CostNotDistributed
        {
            get => this.costNotDistributed;
            set => this.Set(ref this.costNotDistributed, value);
        }

        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea { get; set; }


        public DateTime? LastModifiedOn { get; set; }

        public string LastModifiedBy { get; set; }

        /// <summary>
        /// A missing id maps to -1. As a result, every instance that has no id yet shares key -1,
        /// compares equal to every other such instance and hashes alike.
        /// </summary>
        public long Key => this.OneTimeCostId ?? -1;

        #endregion

        #region Constructors

        public OneTimeProjectCostModel()
        {
        }

        #endregion

        #region Methods

        public bool Equals(OneTimeProjectCostModel other)
        {
            if (other == null)
            {
                return false;
            }

            // Only the key is compared, so two loaded copies of the same cost are equal even when
            // their field values differ.
            return this.Key == other.Key;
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

            // Requires the exact runtime type before comparing keys, so a derived-type instance
            // never equals a base-type one.
            return obj.GetType() == this.GetType() && this.Equals(obj as OneTimeProjectCostModel);
        }

        public override int GetHashCode()
        {
            return this.Key.GetHashCode();
        }

        #endregion
    }
}
