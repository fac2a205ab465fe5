using System;
using System.Collections.Generic;
using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Privileges
{
    /// <summary>
    /// Container available to <see cref="IPrivilegeMaintain "/> for <see cref="UserGroupModel"/>.
    /// </summary>
    public class UserGroupsMaintainContainer
    {
        /// <summary>
        ///     Create Storage
        /// </summary>
        private readonly List<UserGroupModel> created;

        /// <summary>
        ///     Delete storage
        /// </summary>
        private readonly List<UserGroupModel> deleted;

        /// <summary>
        ///     Update storage
        /// </summary>
        private readonly List<UserGroupModel> updated;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupsMaintainContainer"/> class.
        /// </summary>
        public UserGroupsMaintainContainer()
        {
            // The three lists exist from construction on and are never replaced, so GetContainer
            // never returns null and callers may keep the returned reference.
            created = new List<UserGroupModel>();
            updated = new List<UserGroupModel>();
            deleted = new List<UserGroupModel>();
        }

        /// <summary>
        /// Inserts the provided <paramref name="modelObject"/> as <see cref="UserGroupModel"/>
        /// into the containers based on docking status.
        /// </summary>
        /// <param name="serverOperation">The server operation related to the item.</param>
        /// <param name="modelObject">The object that need to be inserted.</param>
        public void AddUserGroupModel(ServerOperation serverOperation, UserGroupModel modelObject)
        {
            // The guard only runs for a null model, so a null is never stored in any of the lists.
            if (modelObject == null)
                GuardsExtensions.ThrowIfNull(modelObject);

            // An operation other than Create, Update or Delete throws here before anything is
            // added; the null-conditional add below is therefore never skipped for a known
            // operation.
            GetContainer(serverOperation)?.Add(modelObject);
        }

        /// <summary>
        /// Gets the container for the supplied server operation.
        /// </summary>
        /// <param name="serverOperation">The server operation.</param>
        /// <returns>The list container for the server operation.</returns>
        public List<UserGroupModel> GetContainer(ServerOperation serverOperation)
        {
            // Each operation maps to exactly one list, and the same model can be added twice and
            // will then appear twice.
            switch (serverOperation)
            {
                case ServerOperation.Create:
                    return created;
                case ServerOperation.Update:
                    return updated;
                case ServerOperation.Delete:
                    return deleted;
                default:
                {
                    throw new ArgumentException($"Unsupported server operation: {serverOperation.ToString()}",
                                                nameof(serverOperation));
                }
            }
        }
    }
}
