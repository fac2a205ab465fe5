using System.Collections.Generic;
using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Message encapsulating message details related to an entity (a collection of data belonging to one project).
    /// </summary>
    public interface IValidationRelatedDetails
    {
        /// <summary>
        /// Identifier of the entity.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// It is a string that combine a Facade ID + "d" + ColumnId
        /// </summary>
        string ColumnId { get; set; }

        /// <summary>
        /// Code representing information from RFC.
        /// </summary>
        ValidationInfoCode ValidationInfoCode { get; set; }

        /// <summary>
        /// Information about the affected columns.
        /// </summary>
        IList<IColumnIdsRelatedDetails> ColumnIdsDetails { get; set; }

        /// <summary>
        /// Information about the dependency objects.
        /// </summary>
        IList<IDependencyObjectsRelatedDetails> DependencyObjectsDetails { get; set; }
    }
}
