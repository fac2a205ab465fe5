/*
 * Fluent helper that sets TotalQuantity on the given model and returns the same instance for
 * chaining.
 */
namespace Sap.Plc.DataModel.Lifecycle
{
    public static class LifecycleConfigurationModelExtensions
    {
        public static LifecycleConfigurationModel WithTotalQuantity(this LifecycleConfigurationModel model, decimal TotalQuantity)
        {
            model.TotalQuantity = TotalQuantity;
            return model;
        }
    }
}
