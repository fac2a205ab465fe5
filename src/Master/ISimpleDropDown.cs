/*
 * Plain pair of an Id and a Description, both settable strings.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.DataModel.Enums;

    public interface ISimpleDropDown
    {
        string Description { get; set; }
        string Id { get; set; }
    }
}
