/*
 * Wraps a list of formula entity details, each pairing a metadata location with its formula error.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Messages
{
    using Sap.Plc.DataModel.Enums;

    public interface IMetadataEntityFormulaDetails
    {
        IList<IMetadataFormulaEntityDetail> MetadataFormulaEntities { get; set; }
    }
}
