using System.Collections.Generic;
using Sap.Plc.DataModel.Transactional;

namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Message encapsulating message details related to a project entity (a collection of data belonging to one project).
    /// </summary>
    public interface IProjectEntityRelatedDetails
    {
        /// <summary>
        /// Identifier of the project entity.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Information about part of the project entity being opened by another users.
        /// </summary>
        IList<IUserRelatedDetails> OpeningUsers { get; set; }

        /// <summary>
        /// Information about active calculation versions in the referenced lifecycle Versions.
        /// </summary>
        IList<IReferencedLifecycleVersionDetails> ReferencedLifecycleVersions { get; set; }
    }
}
