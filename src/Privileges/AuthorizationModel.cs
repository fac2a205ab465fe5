/*
 * Holds the users and user groups tied to one entity, identified by an optional EntityType and an
 * EntityId; AuthorizationsMaintainActions keeps three such models as buckets for created, updated
 * and deleted entries.
 */
namespace Sap.Plc.DataModel.Privileges
{
	using Sap.Plc.Common.Contracts;
	using Sap.Plc.Common.Contracts.Interfaces;
	using Sap.Plc.Utilities.Enums;

	using Sap.Plc.DataModel.Transactional;

	public class AuthorizationModel : TransactionalModelBase
	{
		private IObservableCollectionExtension<UserModel> users;
		private IObservableCollectionExtension<UserGroupModel> groups;
		private EntityTypes? entityType;
		private string entityId;

		/// <summary>
		/// Both collections start empty rather than null, so FlushAuthorizations and
		/// PopulateAuthorizationActions can clear or add to them without a check.
		/// </summary>
		public AuthorizationModel()
		{
			this.users = new ObservableCollectionExtension<UserModel>();
			this.groups = new ObservableCollectionExtension<UserGroupModel>();
		}

		public IObservableCollectionExtension<UserModel> Users
		{
			get { return this.users; }
			set { this.Set(ref this.users, value, nameof(this.Users)); }
		}

		public IObservableCollectionExtension<UserGroupModel> Groups
		{
			get { return this.groups; }
			set { this.Set(ref this.groups, value, nameof(this.Groups)); }
		}

		public EntityTypes? EntityType
		{
			get { return this.entityType; }
			set { this.Set(ref this.entityType, value, nameof(this.EntityType)); }
		}

		public string EntityId
		{
			get { return this.entityId; }
			set { this.Set(ref this.entityId, value, nameof(this.EntityId)); }
		}
	}
}
