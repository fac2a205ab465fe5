namespace Sap.Plc.DataModel.Lifecycle
{
    /// <summary>
    /// Key of a one-time cost value: calculation id, one-time cost id and the start period.
    /// </summary>
    public interface IOneTimeLifecycleValueModelKey : IModelKey<(long calculationId, long oneTimeCostId, int PeriodIndex)>
    {
    }
}
