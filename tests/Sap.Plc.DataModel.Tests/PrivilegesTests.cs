/*
 * Tests how user and group changes are grouped for saving. PopulateAuthorizationActions sorts
 * copies of users and groups into created, updated and deleted sets by their transactional status,
 * and leaves unchanged ones out. FlushAuthorizations empties those sets.
 * UserGroupsMaintainContainer keeps one collection each for create, update and delete, and rejects
 * any other operation and a null group.
 */
using System;
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Privileges;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J35: authorization and user-group maintenance.
    /// </summary>
    public class PrivilegesTests
    {
        [Fact]
        public void PopulateSortsCopiesOfUsersAndGroupsByStatusAndFlushEmptiesTheSets()
        {
            // The input holds a new user, a changed user and an unchanged user, plus one deleted
            // group and one new group.
            var authorizations = new AuthorizationModel();
            var newUser = new UserModel { UserId = "NEW", ParentGroupId = "G", Status = TransactionalStatus.New, Privilege = InstanceBasedPrivileges.CreateEdit };
            authorizations.Users.Add(newUser);
            authorizations.Users.Add(new UserModel { UserId = "CHANGED", Status = TransactionalStatus.Changed });
            authorizations.Users.Add(new UserModel { UserId = "LOADED", Status = TransactionalStatus.Unchanged });
            authorizations.Groups.Add(new UserGroupModel { GroupId = "GONE", Description = "d", Status = TransactionalStatus.Deleted });
            authorizations.Groups.Add(new UserGroupModel { GroupId = "ADDED", Status = TransactionalStatus.New });
            var actions = new AuthorizationsMaintainActions();
            // The created set is held so the flush below can be shown to reuse this same instance.
            var created = actions.CreatedAuthorizations;

            actions.PopulateAuthorizationActions(authorizations);
            // A null model adds nothing and does not throw.
            actions.PopulateAuthorizationActions(null);

            var createdUser = Assert.Single(created.Users);
            // The stored user is a copy: the id and privilege carry over, the parent group id does
            // not.
            Assert.NotSame(newUser, createdUser);
            Assert.Equal("NEW", createdUser.UserId);
            Assert.Equal(InstanceBasedPrivileges.CreateEdit, createdUser.Privilege);
            Assert.Null(createdUser.ParentGroupId);
            Assert.Equal("ADDED", Assert.Single(created.Groups).GroupId);
            Assert.Equal("CHANGED", Assert.Single(actions.UpdatedAuthorizations.Users).UserId);
            Assert.Empty(actions.UpdatedAuthorizations.Groups);
            Assert.Empty(actions.DeletedAuthorizations.Users);
            // The deleted group keeps only its id, and description d is dropped.
            var deletedGroup = Assert.Single(actions.DeletedAuthorizations.Groups);
            Assert.Equal("GONE", deletedGroup.GroupId);
            Assert.Null(deletedGroup.Description);

            // The created set is nulled before the flush, which must bring back the same set
            // object, now empty.
            actions.CreatedAuthorizations = null;
            actions.FlushAuthorizations();

            Assert.Same(created, actions.CreatedAuthorizations);
            Assert.Empty(created.Users);
            Assert.Empty(created.Groups);
            Assert.Empty(actions.UpdatedAuthorizations.Users);
            Assert.Empty(actions.DeletedAuthorizations.Groups);
        }

        [Fact]
        public void UserGroupContainerKeepsOneSetPerOperationAndRefusesOthers()
        {
            var container = new UserGroupsMaintainContainer();
            var group = new UserGroupModel { GroupId = "G1" };

            // Delete is added twice with the same group and ends with two entries, so the delete
            // set keeps duplicates.
            container.AddUserGroupModel(ServerOperation.Create, group);
            container.AddUserGroupModel(ServerOperation.Delete, group);
            container.AddUserGroupModel(ServerOperation.Delete, group);

            Assert.Same(group, Assert.Single(container.GetContainer(ServerOperation.Create)));
            Assert.Empty(container.GetContainer(ServerOperation.Update));
            Assert.Equal(2, container.GetContainer(ServerOperation.Delete).Count);
            // Read is not a maintain operation and throws ArgumentException. A null group throws
            // ArgumentNullException and leaves the update set empty.
            Assert.Throws<ArgumentException>(() => container.AddUserGroupModel(ServerOperation.Read, group));
            Assert.Throws<ArgumentNullException>(() => container.AddUserGroupModel(ServerOperation.Update, null));
            Assert.Empty(container.GetContainer(ServerOperation.Update));
        }
    }
}
