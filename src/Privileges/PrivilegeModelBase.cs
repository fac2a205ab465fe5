/*
 * Shared base for entries such as UserGroupModel: an optional instance privilege plus the
 * TransactionalStatus that AuthorizationsMaintainActions reads to pick the bucket an entry goes
 * to.
 */
namespace Sap.Plc.DataModel.Privileges
{
	using Sap.Plc.Common.Contracts.Interfaces.Enums;
	using Sap.Plc.DataModel.Enums;
	using Sap.Plc.DataModel.Transactional;

	public abstract class PrivilegeModelBase : TransactionalModelBase
	{
		private InstanceBasedPrivileges? privilege;
		private TransactionalStatus status;

		public InstanceBasedPrivileges? Privilege
		{
			get { return this.privilege; }
			set { this.Set(ref this.privilege, value, nameof(this.Privilege)); }
		}

		public TransactionalStatus Status
		{
			get { return this.status; }
			set { this.Set(ref this.status, value, nameof(this.Status)); }
		}
	}
}
