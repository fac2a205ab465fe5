namespace Sap.Plc.DataModel.Utilities.ChangeTracking
{
    /// <summary>
    /// A state of (the model) entity.
    /// </summary>
    public enum ModelEntityState
    {
        /// <summary>
        /// The entity is not (yet) associated with a <see cref="EntityChangeTracker"/>.
        /// </summary>
        Untracked,

        /// <summary>
        /// (Some data of) the entity changed.
        /// </summary>
        Changed,

        /// <summary>
        /// The entity was not changed.
        /// </summary>
        Unchanged
    }
}
