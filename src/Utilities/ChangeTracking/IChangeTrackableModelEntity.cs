namespace Sap.Plc.DataModel.Utilities.ChangeTracking
{
    /// <summary>
    /// A change-trackable model entity that provides changes tracking for the whole model, i.e. including its descendants.
    /// </summary>
    public interface IChangeTrackableModelEntity
    {
        /// <summary>
        /// Gets the change tracker used for tracking model property changes.
        /// </summary>
        EntityChangeTracker ChangeTracker { get; }
    }
}
