/*
 * A bindable overview entry. Its identity, Id and Type, is fixed when it is constructed, and the
 * values it shows are mutable properties. Each mutable property reads a private backing field and
 * writes it by passing that field by reference to the base class's Set method. SetValues fills
 * most of these properties in one call and looks up the status string in the Status pool. Name and
 * IsEmpty change only through their own setters.
 */
using System;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Master;

namespace Sap.Plc.DataModel.Transactional.Cockpit
{
    /// <summary>
    /// An entry of the overview of projects, calculations and calculation versions.
    /// </summary>
    public class CockpitItemModel : ObservableObject
    {
        /// <summary>
        /// Backing fields, one per property. Each is written only through Set in its property's
        /// setter, so assigning a field directly would skip that call.
        /// </summary>
        private string name;
        private bool isEmpty;
        private long? currentCalculationVersionId;
        private string customer;
        private string responsible;
        private string projectId;
        private decimal? totalCost;
        private Currency totalCostCurrency;
        private decimal? totalQuantity;
        private UnitOfMeasure totalQuantityUoM;
        private bool hasVariantMatrix;
        private bool isManual;
        private bool isGenerated;
        private bool isFrozen;
        /// <summary>
        /// Holds the pooled Status object, not the status string that SetValues receives.
        /// </summary>
        private Status status;
        /// <summary>
        /// A field cannot share a name with a property of the same class, so the createdBy and
        /// createdOn properties are backed by fields with a Value suffix.
        /// </summary>
        private string createdByValue;
        private DateTime? createdOnValue;
        private string lastModifiedBy;
        private DateTime? lastModifiedOn;

        /// <summary>
        /// Id and Type are assigned only here and have no setters, so an entry keeps pointing at
        /// the same object for its whole life.
        /// </summary>
        public CockpitItemModel(long id, CockpitItemType type)
        {
            this.Id = id;
            this.Type = type;
        }

        /// <summary>
        /// Gets the id of the project, calculation or calculation version.
        /// </summary>
        public long Id { get; }

        public CockpitItemType Type { get; }

        public string Name
        {
            get => this.name;
            set => this.Set(ref this.name, value);
        }

        /// <summary>
        /// SetValues does not touch this, so it keeps whatever a caller last assigned.
        /// </summary>
        public bool IsEmpty
        {
            get => this.isEmpty;
            set => this.Set(ref this.isEmpty, value);
        }

        /// <summary>
        /// Filled by SetValues from its currentVersionId argument and reset to null when that
        /// argument is left out.
        /// </summary>
        public long? CurrentCalculationVersionId
        {
            get => this.currentCalculationVersionId;
            set => this.Set(ref this.currentCalculationVersionId, value);
        }

        public string Customer
        {
            get => this.customer;
            set => this.Set(ref this.customer, value);
        }

        public string Responsible
        {
            get => this.responsible;
            set => this.Set(ref this.responsible, value);
        }

        /// <summary>
        /// SetValues writes its itemId argument here, so this holds whatever id the caller passes
        /// as itemId.
        /// </summary>
        public string ProjectId
        {
            get => this.projectId;
            set => this.Set(ref this.projectId, value);
        }

        public decimal? TotalCost
        {
            get => this.totalCost;
            set => this.Set(ref this.totalCost, value);
        }

        public Currency TotalCostCurrency
        {
            get => this.totalCostCurrency;
            set => this.Set(ref this.totalCostCurrency, value);
        }

        public decimal? TotalQuantity
        {
            get => this.totalQuantity;
            set => this.Set(ref this.totalQuantity, value);
        }

        public UnitOfMeasure TotalQuantityUoM
        {
            get => this.totalQuantityUoM;
            set => this.Set(ref this.totalQuantityUoM, value);
        }

        public bool HasVariantMatrix
        {
            get => this.hasVariantMatrix;
            set => this.Set(ref this.hasVariantMatrix, value);
        }

        public bool IsManual
        {
            get => this.isManual;
            set => this.Set(ref this.isManual, value);
        }

        public bool IsGenerated
        {
            get => this.isGenerated;
            set => this.Set(ref this.isGenerated, value);
        }

        public bool IsFrozen
        {
            get => this.isFrozen;
            set => this.Set(ref this.isFrozen, value);
        }

        public Status Status
        {
            get => this.status;
            set => this.Set(ref this.status, value);
        }

        public string createdBy
        {
            get => this.createdByValue;
            set => this.Set(ref this.createdByValue, value);
        }

        public DateTime? createdOn
        {
            get => this.createdOnValue;
            set => this.Set(ref this.createdOnValue, value);
        }

        /// <summary>
        /// SetValues fills this and LastModifiedOn from its lastChangedBy and lastChangedOn
        /// arguments.
        /// </summary>
        public string LastModifiedBy
        {
            get => this.lastModifiedBy;
            set => this.Set(ref this.lastModifiedBy, value);
        }

        public DateTime? LastModifiedOn
        {
            get => this.lastModifiedOn;
            set => this.Set(ref this.lastModifiedOn, value);
        }

        /// <summary>
        /// Sets the values that the entry shows; the status id is resolved to the pooled status.
        /// </summary>
        public void SetValues(string customer, string responsible, string itemId, decimal? totalCost = null, Currency totalCostCurrency = null,
            decimal? totalQuantity = null, UnitOfMeasure totalQuantityUoM = null, long? currentVersionId = null, bool hasVariantMatrix = false,
            bool isManual = false, bool isGenerated = false, bool isFrozen = false, string status = null, string createdBy = null,
            DateTime? createdOn = null, string lastChangedBy = null, DateTime? lastChangedOn = null)
        {
            // Every argument is written, including those left at their defaults. A call that gives
            // only customer, responsible and itemId therefore sets TotalCost back to null and
            // IsFrozen back to false, clearing values from an earlier call.
            this.Customer = customer;
            this.Responsible = responsible;
            this.ProjectId = itemId;
            this.TotalCost = totalCost;
            this.TotalCostCurrency = totalCostCurrency;
            this.TotalQuantity = totalQuantity;
            this.TotalQuantityUoM = totalQuantityUoM;
            this.CurrentCalculationVersionId = currentVersionId;
            this.HasVariantMatrix = hasVariantMatrix;
            this.IsManual = isManual;
            this.IsGenerated = isGenerated;
            this.IsFrozen = isFrozen;
            // The status string is not stored. The entry keeps the object that GetObject of the
            // Status pool returns for it.
            this.Status = PooledMasterModel<string, Status>.ObjectPool.GetObject(status);
            // Within this method the parameters createdBy and createdOn hide the lowercase
            // properties of the same names. The this. prefix is what makes these lines assign the
            // properties.
            this.createdBy = createdBy;
            this.createdOn = createdOn;
            this.LastModifiedBy = lastChangedBy;
            this.LastModifiedOn = lastChangedOn;
        }
    }
}
