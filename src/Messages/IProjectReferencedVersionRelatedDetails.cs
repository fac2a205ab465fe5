using System.Collections.Generic;

namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Message encapsulating message details about project referenced versions.
    /// </summary>
    public interface IProjectReferencedVersionRelatedDetails
    {
        /// <summary>
        /// ID of project.
        /// </summary>
        string ProjectId { get; set; }

        /// <summary>
        /// SourceVersions that are referenced and that would be violated.
        /// </summary>
        List<ICalculationVersionEntityRelatedDetails> SourceVersions { get; set; }
    }
}
