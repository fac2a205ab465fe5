namespace Sap.Plc.DataModel.Tests
{
}
