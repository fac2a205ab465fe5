using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Metadata;
using System;
using System.Linq;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// A calculation model representing a calculation. It contains at least
    /// one calculation version which contains the actual calculated item
    /// hierarchies. Additionally the versions contain various metadata that
    /// describe the context within which this calculation was made.
    /// </summary>
    [Metadata("Calculation")]
    public class CalculationModel : TransactionalModelBase
    {
        #region private fields

        /// <summary>
        /// Nullable because a calculation that was never saved has no creation timestamp.
        /// </summary>
        private DateTime? createdOn;
        private string createdBy;
        /// <summary>
        /// Typed as the non-generic base so both normal and temp versions can be current, unlike
        /// CalculationVersions, which only holds CalculationVersionModel.
        /// </summary>
        private CalculationVersionBaseModel currentCalculationVersion;
        private long id;
        private DateTime? lastModifiedOn;
        private string lastModifiedBy;
        private string name;
        /// <summary>
        /// Stays null until the count is known; IsCalculationNew treats any value, even zero, as
        /// proof the calculation is not new.
        /// </summary>
        private int? numberOfVersions;
        /// <summary>
        /// Back reference to the owning project; it is not maintained here, so setting it does not
        /// add this calculation to the project.
        /// </summary>
        private ProjectModel project;

        #endregion private fields

        #region public properties

        /// <summary>
        /// The calculation created on date.
        /// </summary>
        [Metadata("CREATED_ON")]
        public DateTime? CreatedOn
        {
            // All properties route through Set so bindings get change notifications; assigning the
            // backing field directly skips them.
            get => this.createdOn;
            set => this.Set(ref this.createdOn, value);
        }

        /// <summary>
        /// The calculation created by.
        /// </summary>
        [Metadata("CREATED_BY")]
        public string CreatedBy
        {
            get => this.createdBy;
            set => this.Set(ref this.createdBy, value);
        }

        /// <summary>
        /// Contains the currently active calculation version in a calculation.
        /// </summary>
        [Metadata("CURRENT_CALCULATION_VERSION")]
        public CalculationVersionBaseModel CurrentCalculationVersion
        {
            get => this.currentCalculationVersion;
            set => this.Set(ref this.currentCalculationVersion, value);
        }

        /// <summary>
        /// The calculation id, i.e. the unique identifier for a calculation.
        /// </summary>
        [Metadata("CALCULATION_ID")]
        public override long Id
        {
            get => this.id;
            set => this.Set(ref this.id, value);
        }

        /// <summary>
        /// The calculation modified on date.
        /// </summary>
        [Metadata("LAST_MODIFIED_ON")]
        public DateTime? LastModifiedOn
        {
            get => this.lastModifiedOn;
            set => this.Set(ref this.lastModifiedOn, value);
        }

        /// <summary>
        /// The calculation modified by.
        /// </summary>
        [Metadata("LAST_MODIFIED_BY")]
        public string LastModifiedBy
        {
            get => this.lastModifiedBy;
            set => this.Set(ref this.lastModifiedBy, value);
        }

        /// <summary>
        /// The calculation name. May or may not be unique depending on the end
        /// user's preferences.
        /// </summary>
        [Metadata("CALCULATION_NAME")]
        public string Name
        {
            get => this.name;
            set => this.Set(ref this.name, value);
        }

        /// <summary>
        /// Shows how many versions the calculation has.
        /// </summary>
        [Metadata("CALCULATION_VERSION_NO")]
        public int? NumberOfVersions
        {
            get => this.numberOfVersions;
            set => this.Set(ref this.numberOfVersions, value);
        }

        /// <summary>
        /// The parent project which contains this calculation.
        /// </summary>
        [Metadata("PROJECT")]
        public ProjectModel Project
        {
            get => this.project;
            set => this.Set(ref this.project, value);
        }

        /// <summary>
        /// A calculation is new if no calculation version in this calculation
        /// has been saved and no number of versions is set.
        /// </summary>
        public bool IsCalculationNew => !this.CalculationVersions.Any(x => x.LastModifiedOn.HasValue)
                                        && !this.NumberOfVersions.HasValue;

        /// <summary>
        /// Contains all calculation versions contained within a
        /// calculation.
        /// </summary>
        public IObservableCollectionExtension<CalculationVersionModel> CalculationVersions { get; } = new ObservableCollectionExtension<CalculationVersionModel>();

        #endregion public properties

        #region constructors

        /// <summary>
        /// Internal so that only this assembly creates calculations; the id is written to the field
        /// directly so construction raises no change notification.
        /// </summary>
        internal CalculationModel(long id)
        {
            // -1 marks an id the database has not assigned yet; the parameterless constructor
            // below relies on this.
            this.id = id;
        }

        /// <summary>
        /// Chains to the id constructor with -1, so a calculation built this way always starts
        /// unsaved.
        /// </summary>
        internal CalculationModel() : this(UndefinedId)
        {
        }

        #endregion constructors
    }
}
