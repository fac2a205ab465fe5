namespace Sap.Plc.DataModel
{
    /// <summary>
    /// Interface for model that have a key (Id for persisted models, TempId for temp models)
    /// </summary>
    /// <typeparam name="TKey">Type of the key</typeparam>
    public interface IModelKey<out TKey> : IModel
    {
        /// <summary>
        /// Covariant, so a model keyed by a derived type can be used where a base key type is
        /// expected.
        /// </summary>
        TKey Key { get; }
    }
}
