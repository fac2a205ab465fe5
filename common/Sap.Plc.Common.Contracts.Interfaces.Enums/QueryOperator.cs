namespace Sap.Plc.Common.Contracts.Interfaces.Enums
{
    /// <summary>
    /// How a filter condition compares a field with its value.
    /// </summary>
    public enum QueryOperator
    {
        Equal,
        NotEqual,
        Empty,
        NotEmpty,
        IsSet,
        IsNotSet
    }
}
