/*
 * Sorts the users and groups of an AuthorizationModel into three separate models by their
 * transactional status: new, changed or deleted. PopulateAuthorizationActions adds copies to these
 * buckets without clearing them, and FlushAuthorizations empties them. A caller therefore flushes
 * before repopulating if entries from an earlier pass must not remain.
 */
namespace Sap.Plc.DataModel.Privileges
{
	using Sap.Plc.Common.Contracts.Interfaces.Enums;

	public class AuthorizationsMaintainActions
	{
		private AuthorizationModel createdAuthorizations;
		private AuthorizationModel deletedAuthorizations;
		private AuthorizationModel updatedAuthorizations;

		public AuthorizationModel CreatedAuthorizations
		{
			get
			{
				return this.createdAuthorizations;
			}

			// A null assignment is ignored here and in the other two setters, so each bucket keeps
			// the instance it had and is never null after construction.
			set
			{
				if (value != null)
				{
					this.createdAuthorizations = value;
				}
			}
		}

		public AuthorizationModel UpdatedAuthorizations
		{
			get
			{
				return this.updatedAuthorizations;
			}

			set
			{
				if (value != null)
				{
					this.updatedAuthorizations = value;
				}
			}
		}

		public AuthorizationModel DeletedAuthorizations
		{
			get
			{
				return this.deletedAuthorizations;
			}

			set
			{
				if (value != null)
				{
					this.deletedAuthorizations = value;
				}
			}
		}

		public AuthorizationsMaintainActions()
		{
			this.createdAuthorizations = new AuthorizationModel();
			this.deletedAuthorizations = new AuthorizationModel();
			this.updatedAuthorizations = new AuthorizationModel();
		}

		public void FlushAuthorizations()
		{
			this.createdAuthorizations.Users.Clear();
			this.createdAuthorizations.Groups.Clear();
			this.deletedAuthorizations.Users.Clear();
			this.deletedAuthorizations.Groups.Clear();
			this.updatedAuthorizations.Users.Clear();
			this.updatedAuthorizations.Groups.Clear();
		}

		/// <summary>
		/// Entries with a status other than New, Changed or Deleted are skipped, and a null
		/// argument adds nothing. Each entry goes in as a copy made by its copy constructor, so the
		/// buckets do not share objects with the source. For groups that copy holds only id, status
		/// and privilege.
		/// </summary>
		public void PopulateAuthorizationActions(AuthorizationModel authorizations)
		{
			if (authorizations != null)
			{
				foreach (UserModel user in authorizations.Users)
				{
					switch (user.Status)
					{
						case TransactionalStatus.New: this.createdAuthorizations.Users.Add(new UserModel(user)); break;
						case TransactionalStatus.Changed: this.updatedAuthorizations.Users.Add(new UserModel(user)); break;
						case TransactionalStatus.Deleted: this.deletedAuthorizations.Users.Add(new UserModel(user)); break;
					}
				}

				foreach (UserGroupModel group in authorizations.Groups)
				{
					switch (group.Status)
					{
						case TransactionalStatus.New: this.createdAuthorizations.Groups.Add(new UserGroupModel(group)); break;
						case TransactionalStatus.Changed: this.updatedAuthorizations.Groups.Add(new UserGroupModel(group)); break;
						case TransactionalStatus.Deleted: this.deletedAuthorizations.Groups.Add(new UserGroupModel(group)); break;
					}
				}
			}
		}
	}
}
