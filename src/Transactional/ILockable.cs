namespace Sap.Plc.DataModel.Transactional
{
    /// <summary>
    /// Contains property for manipulation with lock of some model.
    /// </summary>
    public interface ILockable
    {
        /// <summary>
        /// Gets a value indicating whether this instance is writable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is writable; otherwise, <c>false</c>.
        /// </value>
        bool IsWritable { get; set; }
    }
}
