namespace Sap.Plc.Utilities.Enums
{
    /// <summary>
    /// The months of a year, in order.
    /// </summary>
    public enum LifecycleMonths
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
