/*
 * Holds a lifecycle surcharge entry with an id from the base class and pairs of id and description
 * for account group, activity type, cost center, material group, material type, material and
 * plant. Each setter goes through Set, so bound views see every change. An id and its description
 * are stored independently, so setting one never fills in or clears the other.
 */
namespace Sap.Plc.DataModel.Lifecycle
{
    public class SurchargesLifecycleModel : LifecycleModel
    {
        public SurchargesLifecycleModel(long Id)
            : base(Id)
        {
        }

        /// <summary>
        /// A new entry without an id starts with Id 0.
        /// </summary>
        public SurchargesLifecycleModel()
            : base(0)
        {
        }

        /// <summary>
        /// The account group id is a nullable int, while every other dimension id is a string, so
        /// "no account group" is represented as null rather than an empty string.
        /// </summary>
        private int? accountGroupId;
        private string accountGroupDescription;
        private string activityTypeId;
        private string activityTypeDescription;
        private string costCenterId;
        private string costCenterDescription;
        private string materialGroupId;
        private string materialGroupDescription;
        private string materialTypeId;
        private string materialTypeDescription;
        private string plantId;
        private string plantDescription;
        private string materialId;
        private string materialDescription;

        /// <summary>
        /// AccountGroupId and AccountGroupDescription form one dimension pair, and the caller keeps
        /// them consistent because neither setter touches the other.
        /// </summary>
        public int? AccountGroupId { get => this.accountGroupId; set => this.Set(ref this.accountGroupId, value); }
        public string AccountGroupDescription { get => this.accountGroupDescription; set => this.Set(ref this.accountGroupDescription, value); }

        public string ActivityTypeId { get => this.activityTypeId; set => this.Set(ref this.activityTypeId, value); }
        public string ActivityTypeDescription { get => this.activityTypeDescription; set => this.Set(ref this.activityTypeDescription, value); }

        public string CostCenterId { get => this.costCenterId; set => this.Set(ref this.costCenterId, value); }
        public string CostCenterDescription { get => this.costCenterDescription; set => this.Set(ref this.costCenterDescription, value); }

        public string MaterialGroupId { get => this.materialGroupId; set => this.Set(ref this.materialGroupId, value); }
        public string MaterialGroupDescription { get => this.materialGroupDescription; set => this.Set(ref this.materialGroupDescription, value); }

        public string MaterialTypeId { get => this.materialTypeId; set => this.Set(ref this.materialTypeId, value); }
        public string MaterialTypeDescription { get => this.materialTypeDescription; set => this.Set(ref this.materialTypeDescription, value); }

        /// <summary>
        /// MaterialId and MaterialDescription are a separate pair from the material group and
        /// material type pairs; filling one pair leaves the others unchanged.
        /// </summary>
        public string MaterialId { get => this.materialId; set => this.Set(ref this.materialId, value); }
        public string MaterialDescription { get => this.materialDescription; set => this.Set(ref this.materialDescription, value); }

        /// <summary>
        /// PlantId and PlantDescription follow the same rule: each is set on its own and raises its
        /// own change notification.
        /// </summary>
        public string PlantId { get => this.plantId; set => this.Set(ref this.plantId, value); }
        public string PlantDescription { get => this.plantDescription; set => this.Set(ref this.plantDescription, value); }
    }
}
