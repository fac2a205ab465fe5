using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// A calculation version model represents a specific version of a
    /// calculation and contains all calculated item hierarchies.
    /// </summary>
    [Metadata("CALCULATION_VERSION_MODEL")]
    public class CalculationVersionModel : CalculationVersionBaseModel<ItemModel>
    {
        #region private fields

        private ObservableCollectionExtension<CalculationVersionModel> lifecycleVersions;

        #endregion private fields

        #region constructors

        /// <summary>
        /// Internal, so normal versions are created only inside this assembly.
        /// </summary>
        internal CalculationVersionModel(long id) : base(id)
        {
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// The collection instance is replaceable and may be null; only replacing the whole
        /// instance raises a change notification, not editing its items.
        /// </summary>
        public ObservableCollectionExtension<CalculationVersionModel> LifecycleVersions
        {
            get => this.lifecycleVersions;
            set => this.Set(ref this.lifecycleVersions, value);
        }

        #endregion public properties
    }
}
