/*
 * Describes a user group with its id, description, parent id, member users and nested subgroups;
 * only the id and description carry metadata column attributes.
 */
namespace Sap.Plc.DataModel.Privileges
{
	using System.Collections.Generic;
	using Sap.Plc.DataModel.Metadata;

	[Metadata("Usergroup")]
	public class UserGroupModel : PrivilegeModelBase
	{
		private string groupId;
		private string description;
		private string parentGroupId;
		private List<UserModel> members;
		private List<UserGroupModel> subgroups;

		public UserGroupModel()
		{

		}

		/// <summary>
		/// Copies only the group id, status and privilege; description, parent id, members and
		/// subgroups are left unset, and this is the form the AuthorizationsMaintainActions buckets
		/// receive.
		/// </summary>
		public UserGroupModel(UserGroupModel group)
		{
			this.groupId = group.groupId;
			this.Status = group.Status;
			this.Privilege = group.Privilege;
		}

		[Metadata("USERGROUP_ID")]
		public string GroupId
		{
			get
			{
				return this.groupId;
			}

			set
			{
				this.Set(ref this.groupId, value, nameof(this.GroupId));
			}
		}

		[Metadata("DESCRIPTION")]
		public string Description
		{
			get
			{
				return this.description;
			}

			set
			{
				this.Set(ref this.description, value, nameof(this.Description));
			}
		}

		public string ParentGroupId
		{
			get
			{
				return this.parentGroupId;
			}

			set
			{
				this.Set(ref this.parentGroupId, value, nameof(this.ParentGroupId));
			}
		}

		/// <summary>
		/// Members and Subgroups are both created on first read, so they never return null and have
		/// no setter; callers fill the returned list in place.
		/// </summary>
		public List<UserModel> Members
		{
			get
			{
				if (this.members == null)
				{
					this.members = new List<UserModel>();
				}

				return this.members;
			}
		}

		public List<UserGroupModel> Subgroups
		{
			get
			{
				if (this.subgroups == null)
				{
					this.subgroups = new List<UserGroupModel>();
				}

				return this.subgroups;
			}
		}
	}
}
