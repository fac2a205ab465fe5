namespace Sap.Plc.Common.Contracts.Interfaces.Enums
{
    /// <summary>
    /// How a mass change sets the new value of a field.
    /// </summary>
    public enum ChangeOperator
    {
        Absolute,
        Relative,
        Delete,
        ReplaceSubstring,
        SubstringAfter,
        PercentageDiscount,
        PercentageSurcharge,
        ApplyDiscount,
        ApplySurcharge
    }
}
