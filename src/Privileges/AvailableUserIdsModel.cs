/*
 * Wraps a list of UserModel entries, which starts empty and is replaced through the base Set
 * helper, as a transactional model.
 */
namespace Sap.Plc.DataModel.Privileges
{
	using System.Collections.Generic;
	using Sap.Plc.DataModel.Transactional;

	public class AvailableUserIdsModel : TransactionalModelBase
	{
		private List<UserModel> userIds;

		public AvailableUserIdsModel()
		{
			this.userIds = new List<UserModel>();
		}

		public List<UserModel> UserIds
		{
			get
			{
				return this.userIds;
			}

			set
			{
				this.Set(ref this.userIds, value, nameof(this.UserIds));
			}
		}
	}
}
