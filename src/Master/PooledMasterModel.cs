/*
 * Generic base for master-data models that share instances through one static ObjectPool for each
 * concrete model type. StoreModelInstances takes a fully loaded list and aligns the pool with it.
 * It first removes pooled entries whose key matches no loaded instance, then updates pooled
 * entries in place and adds new ones. An update copies audit fields and texts into the pooled
 * object and then calls RefreshConcreteInstance, so objects that other code already holds keep
 * their identity.
 */
namespace Sap.Plc.DataModel.Master
{
    using System.Collections.Generic;
    using System.Linq;
    using Sap.Plc.Common.Contracts;

    public abstract class PooledMasterModel<TKey, TModel> : MasterModelBase<TKey>
        where TModel : PooledMasterModel<TKey, TModel>
    {
        #region Properties

        /// <summary>
        /// Static members are per constructed generic type, so each pair of TKey and TModel gets
        /// its own pool.
        /// </summary>
        public static ObjectPool<TKey, TModel> ObjectPool { get; }
        #endregion

        static PooledMasterModel()
        {
            ObjectPool = new ObjectPool<TKey, TModel>();
        }

        #region Constructors

        protected PooledMasterModel()
            : base(null)
        {
        }

        protected PooledMasterModel(TKey key)
            : base(key)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// The list must be complete: any pooled key missing from it is removed.
        /// </summary>
        public static void StoreModelInstances(IList<TModel> instances)
        {
            // The instances list was fully loaded, so remove all object instances were not loaded (because they were deleted remotely).
            ObjectPool.Values.Where(v => instances.All(i => i.GetKey() != v.GetKey())).ToList().ForEach(i =>
                {
                    ObjectPool.RemoveObject(i.Key);
                });

            foreach (var instance in instances)
            {
                // An existing key updates the pooled object rather than replacing it, so
                // references held elsewhere see the new values.
                if (ObjectPool.Keys.Contains(instance.Key))
                {
                    // Update...
                    // ...core data...
                    ObjectPool.GetObject(instance.Key).UpdateFromInstance(instance);
                    // ...concrete values...
                    ObjectPool.GetObject(instance.Key).RefreshConcreteInstance();         
                }
                else
                {
                    ObjectPool.AddObject(instance.Key, instance);
                }
            }
        }

        /// <summary>
        /// Hook for subclasses, called after UpdateFromInstance; it does nothing by default.
        /// </summary>
        protected virtual void RefreshConcreteInstance()
        {
        }

        /// <summary>
        /// Copies only the listed audit and validity fields, plus text stamps and values. Other
        /// model-specific fields are left to RefreshConcreteInstance.
        /// </summary>
        protected virtual void UpdateFromInstance(TModel instance)
        {
            this.CreatedByFirstVersion = instance.CreatedByFirstVersion;
            this.CreatedBy = instance.CreatedBy;
            this.LastChangedBy = instance.LastChangedBy;
            this.LastChangedOn = instance.LastChangedOn;
            this.ValidFrom = instance.ValidFrom;
            this.ValidFromFirstVersion = instance.ValidFromFirstVersion;
            this.ValidTo = instance.ValidTo;
            // Texts are matched by language. Text CreatedOn, CreatedBy and Source are not copied.
            foreach (var text in instance.Texts)
            {
                var language = text.Language;
                this.Texts[language].LastModifiedOn = text.LastModifiedOn;
                this.Texts[language].LastModifiedByUserId = text.LastModifiedByUserId;
                this.Texts[language].ValidFrom = text.ValidFrom;
                this.Texts[language].ValidTo = text.ValidTo;
                foreach (var p in text.Properties)
                {
                    // The MasterDataText indexer creates a missing property, so incoming names are
                    // added. Names absent from the incoming text keep their old values.
                    this.Texts[language][p.Name].Value = p.Value;
                }
            }
        }
        #endregion
    }
}
