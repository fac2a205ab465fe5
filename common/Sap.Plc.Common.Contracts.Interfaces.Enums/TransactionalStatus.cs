namespace Sap.Plc.Common.Contracts.Interfaces.Enums
{
    /// <summary>
    /// What is to be done with an entry when it is saved.
    /// </summary>
    public enum TransactionalStatus
    {
        New,
        Changed,
        Deleted,
        Unchanged
    }
}
