/*
 * Message detail for a calculation entity: its id, name and opening users.
 */
using System.Collections.Generic;
namespace Sap.Plc.DataModel.Messages
{
    public interface ICalculationEntityRelatedDetails
    {
        long Id { get; set; }

        string Name { get; set; }

        IList<IUserRelatedDetails> OpeningUsers { get; set; }
    }
}
