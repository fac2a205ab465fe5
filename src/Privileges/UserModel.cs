using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Privileges
{
    /// <summary>
    /// This class maintains all the user attributes.
    /// </summary>
    [Metadata("Usergroup")]
    public class UserModel : PrivilegeModelBase
    {
        private string userId;
        private string parentGroupId;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserModel"/> class.
        /// </summary>
        public UserModel()
        {
            // Only the parameterless constructor starts UserId as empty; ParentGroupId stays null
            // until set.
            this.userId = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserModel"/> class.
        /// </summary>
        /// <param name="user"> user class object</param>
        public UserModel(UserModel user)
        {
            // The copy takes UserId, Status and Privilege only, so ParentGroupId is null on the
            // copy and the source must not be null.
            this.userId = user.UserId;
            this.Status = user.Status;
            this.Privilege = user.Privilege;
        }

        /// <summary>
        /// Gets or sets the UserId.
        /// </summary>
        [Metadata("USER_ID")]
        public string UserId
        {
            get => this.userId;
            // Set is used so that bound views are notified when the id changes.
            set => this.Set(ref this.userId, value);
        }

        /// <summary>
        /// Gets or sets the Group Id.
        /// </summary>
        public string ParentGroupId
        {
            get => this.parentGroupId;
            set => this.Set(ref this.parentGroupId, value);
        }
    }
}
