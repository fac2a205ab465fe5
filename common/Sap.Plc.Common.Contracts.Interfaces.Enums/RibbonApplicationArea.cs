namespace Sap.Plc.Common.Contracts.Interfaces.Enums
{
    /// <summary>
    /// The area of the client's ribbon that a connection belongs to.
    /// </summary>
    public enum RibbonApplicationArea
    {
    }
}
