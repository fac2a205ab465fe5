using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Utilities.Reflection;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Container for storing removing and retrieving master data objects.
    /// </summary>
    public class MasterDataContainer : IMasterDataContainer
    {
        /// <summary>
        /// The containers
        /// </summary>
        private readonly ConcurrentDictionary<Type, MasterDataEntityCollection> containers;

        /// <summary>
        /// The unit of measures
        /// </summary>
        private IReadOnlyDictionary<string, UnitOfMeasure> unitOfMeasures;

        /// <summary>
        /// The currencies
        /// </summary>
        private IReadOnlyDictionary<string, Currency> currencies;

        /// <summary>
        /// Initializes a new instance of the <see cref="MasterDataContainer"/> class.
        /// </summary>
        public MasterDataContainer()
        {
            // Each object type gets its own collection, created on first use by GetContainer, so
            // the dictionary starts empty.
            this.containers = new ConcurrentDictionary<Type, MasterDataEntityCollection>();
        }

        /// <summary>
        /// Gets the <see cref="INotifyCollectionChanged"/> with the specified business object.
        /// </summary>
        /// <value>
        /// The <see cref="INotifyCollectionChanged"/>.
        /// </value>
        /// <param name="businessObject">The business object.</param>
        public INotifyCollectionChanged this[string businessObject] => this.GetContainer(MetadataAttributeParser.GetTypeByPath(businessObject));

        /// <summary>
        /// Adds the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <exception cref="ArgumentNullException">Failed cause the should not be null. businessObject</exception>
        public void Add(IMasterModelBase businessObject)
        {
            if (businessObject == null)
            {
                throw new ArgumentNullException(nameof(businessObject));
            }

            // The collection is chosen by the runtime type of the object, not by the declared
            // interface, so a subclass goes into its own collection rather than its base type's.
            this.GetContainer(businessObject.GetType()).Add(businessObject);
            this.OnAdded(businessObject);
        }

        /// <summary>
        /// Adds a range.
        /// </summary>
        /// <param name="businessObjects">The business objects.</param>
        /// <exception cref="ArgumentNullException">Failed cause the should not be null. businessObjects</exception>
        public void AddRange(IEnumerable<IMasterModelBase> businessObjects)
        {
            if (businessObjects == null)
            {
                throw new ArgumentNullException(nameof(businessObjects));
            }

            // Objects are grouped by runtime type first so each collection raises a single Add
            // notification for its whole group instead of one per object.
            this.ObjectsByType(businessObjects).ToList().ForEach(i =>
                {
                    this.GetContainer(i.Key).AddRange(i.Value);
                    this.OnAddedRange(i.Key, i.Value);
                });
        }

        /// <summary>
        /// Performs additional operations on objects that were added to the container.
        /// </summary>
        /// <param name="businessObjects">The business objects.</param>
        protected virtual void OnAddedRange(Type businessObjectType, IEnumerable<IMasterModelBase> businessObjects)
        {
        }


        protected virtual void OnAdded(IMasterModelBase businessObject)
        {
        }

        /// <summary>
        /// Removes the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <exception cref="ArgumentNullException">Failed cause the should not be null. businessObject</exception>
        public void Remove(IMasterModelBase businessObject)
        {
            if (businessObject == null)
            {
                throw new ArgumentNullException(nameof(businessObject));
            }

            this.GetContainer(businessObject.GetType()).Remove(businessObject);
        }

        public Dictionary<Type, List<string>> RemoveDummyObjectsFromContainerByType(List<Type> typesOfObjects)
        {
            var removedKeysByType = new Dictionary<Type, List<string>>();
            foreach (var type in typesOfObjects)
            {
                // The filter is lazy and is evaluated again by each Count, Where and RemoveRange
                // below, so it reads the collection as it is at each of those points.
                var dummyObjects = this.GetContainer(type).Where(x => x.ObjectType == ObjectType.Dummy);

                if (dummyObjects != null && dummyObjects.Count() > 0)
                {
                    // Keys containing "*" are kept, so wildcard-style dummy entries survive this
                    // removal and are not reported in the returned lists.
                    var objectsToRemove = dummyObjects.Where(y => !y.GetKey().Contains("*"));
                    var keysToRemove = objectsToRemove.Select(x => x.GetKey()).ToList();

                    if (keysToRemove.Count() > 0)
                    {
                        removedKeysByType.Add(type, keysToRemove);
                        // A type appears in the returned dictionary only if at least one dummy
                        // object without "*" in its key was removed for it.
                        this.GetContainer(type).RemoveRange(objectsToRemove);
                    }
                }
            }

            return removedKeysByType;
        }

        /// <summary>
        /// Removes the range.
        /// </summary>
        /// <param name="businessObjects">The business objects.</param>
        /// <exception cref="ArgumentNullException">Failed cause the should not be null. businessObjects</exception>
        public void RemoveRange(IEnumerable<IMasterModelBase> businessObjects)
        {
            if (businessObjects == null)
            {
                throw new ArgumentNullException(nameof(businessObjects));
            }

            this.ObjectsByType(businessObjects).ToList().ForEach(i => this.GetContainer(i.Key).RemoveRange(i.Value));
        }

        /// <summary>
        /// Replace and Adds the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        public void ReplaceOrAdd(IMasterModelBase businessObject)
        {
            // Remove looks the object up by key, so this replaces any stored object with the same
            // key even if it is a different instance. With a null argument Remove throws before
            // Add runs.
            this.Remove(businessObject);
            this.Add(businessObject);
        }

        /// <summary>
        /// Clears the specified type.
        /// </summary>
        /// <typeparam name="TObject">The type of the object.</typeparam>
        public void Clear<TObject>() where TObject : IMasterModelBase
        {
            var type = MetadataAttributeParser.GetAnnotatedConcreteType(typeof(TObject));
            this.GetContainer(type).Clear();
        }

        /// <summary>
        /// Clears the types of all business objects that are not present in the ignored types list.
        /// </summary>
        /// <param name="ignoredTypes">The ignored types.</param>
        public void Clear(IList<Type> ignoredTypes)
        {
            foreach (var container in this.containers)
            {
                // Ignored types are matched exactly against the collection keys, which are
                // concrete runtime types, so listing a base type or interface does not protect its
                // subclasses.
                if (!ignoredTypes.Contains(container.Key))
                {
                    container.Value.Clear();
                }
            }
        }

        public bool Contains(IMasterModelBase businessObject)
        {
            // A null argument returns false instead of throwing, unlike Add and Remove.
            return businessObject != null && this.GetContainer(businessObject.GetType()).Contains(businessObject);
        }

        /// <summary>
        /// Gets or create if business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns></returns>
        public IMasterModelBase GetOrAdd(IMasterModelBase businessObject)
        {
            // When an entry with the same key exists, that stored instance is returned and the
            // argument is discarded.
            return businessObject == null ? null : this.GetContainer(businessObject.GetType()).GetOrAdd(businessObject);
        }

        /// <summary>
        /// Get business object from container
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>Container object</returns>
        public IMasterModelBase Get(IMasterModelBase businessObject)
        {
            // Get never adds, and it returns null both for a null argument and for a key that is
            // not stored.
            if (businessObject == null)
            {
                return null;
            }

            this.GetContainer(businessObject.GetType()).TryGet(businessObject, out var foundObject);
            return foundObject;
        }
        
        /// <summary>
        /// Gets business object by key.
        /// </summary>
        /// <typeparam name="TObject">The type of the object.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="allowCreate">if set to <c>true</c> [allow create].</param>
        /// <param name="allowTemporary">if set to <c>true</c> [allow temporary].</param>
        /// <returns>The object defined by the specified key.</returns>
        public TObject GetObject<TObject>(object key, bool allowCreate = false, bool allowTemporary = false, bool isDummyObject = false) where TObject : IMasterModelBase
        {
            // The annotated concrete type is resolved so that requests made through an interface
            // or base type reach the same collection that Add filled by runtime type.
            var type = MetadataAttributeParser.GetAnnotatedConcreteType(typeof(TObject));

            var businessObject = this.GetContainer(type).GetObject(key, allowCreate, allowTemporary, isDummyObject);
            if (businessObject != null)
            {
                businessObject.IsPersisted = true;
                return (TObject)Convert.ChangeType(businessObject, type);
            }

            return default(TObject);
        }

        /// <summary>
        /// Filters the specified filter by type.
        /// </summary>
        /// <typeparam name="TObject">The type of the object.</typeparam>
        /// <param name="filter">The filter.</param>
        /// <returns>List of objects.</returns>
        public IEnumerable<TObject> Filter<TObject>(Func<TObject, bool> filter) where TObject : IMasterModelBase
        {
            var type = MetadataAttributeParser.GetAnnotatedConcreteType(typeof(TObject));
            // The predicate is applied lazily on each enumeration. A cast failure there would
            // throw while enumerating, not when Filter is called.
            return this.GetContainer(type).Where(e => filter((TObject)e)).OfType<TObject>();
        }

        /// <summary>
        /// To list of the objects.
        /// </summary>
        /// <typeparam name="TObject">The type of the object.</typeparam>
        /// <param name="sort">if set to <c>true</c> [sort].</param>
        /// <returns></returns>
        public IList<TObject> ToList<TObject>(bool sort = true)
        {
            var type = MetadataAttributeParser.GetAnnotatedConcreteType(typeof(TObject));
            var list = this.GetContainer(type).OfType<TObject>().ToList();

            if (sort)
            {
                // Sorting relies on IComparable, which MasterModelBase<TKey> implements as an
                // ordinal key comparison. An element type without it makes List.Sort throw.
                list.Sort();
            }

            return list;
        }

        /// <summary>
        /// To list of IMasterModelBase objects from the specified object type.
        /// </summary>
        /// <param name="objectType">The object type.</param>
        /// <returns></returns>
        public IList<IMasterModelBase> ToList(Type objectType)
        {
            var list = this.GetContainer(objectType).ToList();
            list.Sort();
            return list;
        }

        /// <summary>
        /// Gets the unit of measures.
        /// </summary>
        /// <value>
        /// The unit of measures.
        /// </value>
        public IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures
        {
            get
            {
                // The dictionary is built once and cached. Units added or removed later are not
                // reflected, because nothing shown here resets the cache.
                if (this.unitOfMeasures != null)
                {
                    return this.unitOfMeasures;
                }

                // ToDictionary throws on duplicate keys, but keys are unique within a collection,
                // so this holds for stored data. The OrderBy on Name does not guarantee the
                // dictionary's enumeration order.
                var dictionary = this.ToList<UnitOfMeasure>().OrderBy(o => o.Name).ToDictionary(uom => uom.Key, uom => uom);
                this.unitOfMeasures = new ReadOnlyDictionary<string, UnitOfMeasure>(dictionary);

                return this.unitOfMeasures;
            }
        }

        /// <summary>
        /// Gets the currencies.
        /// </summary>
        /// <value>
        /// The currencies.
        /// </value>
        public IReadOnlyDictionary<string, Currency> Currencies
        {
            get
            {
                // This is cached on first access like UnitOfMeasures, so later changes to the
                // currency collection are not seen.
                if (this.currencies != null)
                {
                    return this.currencies;
                }

                var dictionary = this.ToList<Currency>().OrderBy(o => o.Name).ToDictionary(uom => uom.Key, uom => uom);
                this.currencies = new ReadOnlyDictionary<string, Currency>(dictionary);

                return this.currencies;
            }
        }

        /// <summary>
        /// Gets the /create a new MasterdataEntityCollection for the specified type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns></returns>
        private MasterDataEntityCollection GetContainer(Type objectType)
        {
            if (objectType == null)
            {
                throw new ArgumentNullException(nameof(objectType));
            }

            // The fast path avoids allocating a collection (and its reflection scan) for a type
            // that already has one.
            if (this.containers.TryGetValue(objectType, out var result))
            {
                return result;
            }

            // The type is validated only when a new collection would be created. Known types skip
            // the check.
            if (!typeof(IMasterModelBase).IsAssignableFrom(objectType))
            {
                throw new ArgumentException();
            }

            result = new MasterDataEntityCollection(this, objectType);
            // If two threads race, GetOrAdd keeps a single instance and the loser's freshly built
            // collection is discarded, so all callers share one collection per type.
            return this.containers.GetOrAdd(objectType, result);
        }

        /// <summary>
        /// Groups the specified business objects by object type.
        /// </summary>
        /// <param name="businessObjects">The business objects.</param>
        /// <returns></returns>
        private Dictionary<Type, IList<IMasterModelBase>> ObjectsByType(IEnumerable<IMasterModelBase> businessObjects)
        {
            // Grouping preserves the input order within each type. The same object listed twice
            // appears twice in its group.
            var result = new Dictionary<Type, IList<IMasterModelBase>>();

            foreach (var businessObject in businessObjects)
            {
                var key = businessObject.GetType();
                if (result.ContainsKey(key))
                {
                    result[key].Add(businessObject);
                }
                else
                {
                    result.Add(key, new List<IMasterModelBase> { businessObject });
                }
            }

            return result;
        }

        /// <summary>
        /// Collection for master data object consisting of a key and the value.
        /// Is capable of putting objects with the same reference but different keys in relation.
        /// </summary>
        protected class MasterDataEntityCollection : IEnumerable<IMasterModelBase>, INotifyCollectionChanged
        {
            private readonly IMasterDataContainer container;
            private readonly ConcurrentDictionary<string, IMasterModelBase> entities;
            private readonly List<PropertyInfo> properties;
            private readonly ConstructorInfo constructor;

            public event NotifyCollectionChangedEventHandler CollectionChanged;

            public Type ObjectType { get; private set; }

            internal MasterDataEntityCollection(IMasterDataContainer parentContainer, Type objectType)
            {
                this.ObjectType = objectType;
                this.container = parentContainer;
                this.entities = new ConcurrentDictionary<string, IMasterModelBase>();
                this.properties = new List<PropertyInfo>();
                this.constructor = this.GetConstructor(objectType);

                foreach (var info in ReflectionHelper.GetPublicProperties(objectType))
                {
                    // Only readable, writable properties whose type is master data are recorded,
                    // so Add can swap their values for the shared container instances.
                    if (info.CanRead && info.CanWrite && typeof(IMasterModelBase).IsAssignableFrom(info.PropertyType))
                    {
                        this.properties.Add(info);
                    }
                }
            }

            /// <summary>
            /// Gets the constructor for the specified type.
            /// </summary>
            /// <param name="objectType">Type of the object.</param>
            /// <returns></returns>
            private ConstructorInfo GetConstructor(Type objectType)
            {
                if (objectType == null)
                {
                    throw new ArgumentNullException(nameof(objectType));
                }

                var baseType = objectType;
                // This walks up the base types until it reaches the closed MasterModelBase<TKey>,
                // whose generic argument is the key type. If none is found the constructor stays
                // null and GetObject cannot create objects for this type.
                while (!baseType.IsGenericType || baseType.IsGenericType && baseType.GetGenericTypeDefinition() != typeof(MasterModelBase<>))
                {
                    if (baseType.BaseType == null)
                    {
                        return null;
                    }

                    baseType = baseType.BaseType;
                }

                // This looks for a public constructor that takes exactly the key type.
                // GetConstructor returns null when there is none.
                return objectType.GetConstructor(baseType.GetGenericArguments());
            }

            /// <summary>
            /// Adds the specified business object.
            /// </summary>
            /// <param name="businessObject">The business object.</param>
            public void Add(IMasterModelBase businessObject)
            {
                this.Add(businessObject, true);
            }

            /// <summary>
            /// Adds the range.
            /// </summary>
            /// <param name="businessObjects">The business objects.</param>
            /// <exception cref="System.ArgumentNullException"></exception>
            public void AddRange(IEnumerable<IMasterModelBase> businessObjects)
            {
                if (businessObjects == null)
                {
                    throw new ArgumentNullException();
                }

                foreach (var businessObject in businessObjects)
                {
                    this.Add(businessObject, false);
                }

                // One Add notification covers the whole batch. It also names objects that were
                // skipped because their key already existed.
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, businessObjects));
            }

            /// <summary>
            /// Removes the specified business object.
            /// </summary>
            /// <param name="businessObject">The business object.</param>
            public bool Remove(IMasterModelBase businessObject)
            {
                return this.Remove(businessObject, true);
            }

            /// <summary>
            /// Removes the range.
            /// </summary>
            /// <param name="businessObjects">The business objects.</param>
            /// <exception cref="System.ArgumentNullException"></exception>
            public void RemoveRange(IEnumerable<IMasterModelBase> businessObjects)
            {
                if (businessObjects == null)
                {
                    throw new ArgumentNullException(nameof(businessObjects));
                }

                foreach (var businessObject in businessObjects)
                {
                    this.Remove(businessObject, false);
                }

                // The Remove notification lists every object passed in, including ones that were
                // not stored.
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, businessObjects));
            }

            /// <summary>
            /// Clears this instance.
            /// </summary>
            public void Clear()
            {
                this.entities.Clear();
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            /// <summary>
            /// Determines whether the specified business object contains.
            /// </summary>
            /// <param name="businessObject">The business object.</param>
            /// <returns>
            ///   <c>true</c> if the specified business object contains; otherwise, <c>false</c>.
            /// </returns>
            public bool Contains(IMasterModelBase businessObject)
            {
                // This is a reference/equality search over the values, not a key lookup, so an
                // equal key on a different instance can return false.
                return this.entities.Values.Contains(businessObject);
            }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>
            /// A <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
            /// </returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.entities.Values.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>
            /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
            /// </returns>
            public IEnumerator<IMasterModelBase> GetEnumerator()
            {
                return this.entities.Values.GetEnumerator();
            }

            /// <summary>
            /// Gets the object for the specified key.
            /// </summary>
            /// <param name="key">The key.</param>
            /// <param name="allowCreate">if set to <c>true</c> [allow create].</param>
            /// <param name="allowTemporary">if set to <c>true</c> [allow temporary].</param>
            /// <returns></returns>
            public IMasterModelBase GetObject(object key, bool allowCreate = false, bool allowTemporary = false, bool isDummyObject = false)
            {
                var keyStr = key?.ToString();
                if (string.IsNullOrWhiteSpace(keyStr))
                {
                    return null;
                }

                if (this.entities.TryGetValue(keyStr, out var businessObject))
                {
                    return businessObject;
                }

                // The constructor is invoked with the original key object rather than keyStr, so
                // the key must already have the constructor's key type. A pure lookup (neither
                // allowCreate nor allowTemporary) builds nothing and returns null on a miss.
                businessObject = allowCreate || allowTemporary ? this.constructor.Invoke(new[] { key }) as MasterModelBase : null;
                
                if (allowCreate)
                {
                    // Wildcard objects are returned without being stored, so each request for "*"
                    // yields a fresh instance.
                    if (key.ToString() == "*")
                    {
                        businessObject.ObjectType = Enums.ObjectType.Wildcard;
                        return businessObject;
                    }

                    if (isDummyObject)
                    {
                        businessObject.ObjectType = Enums.ObjectType.Dummy;
                    }

                    // GetOrAdd returns any entry that another thread added in the meantime, in
                    // place of the new object.
                    return this.GetOrAdd(businessObject);
                }
                else if (allowTemporary)
                {
                    businessObject.ObjectType = Enums.ObjectType.Temporary;
                    // Temporary objects are never stored in the collection.
                    return businessObject;
                }

                return null;
            }

            /// <summary>
            /// Gets or create if business object.
            /// </summary>
            /// <param name="businessObject">The business object.</param>
            /// <returns></returns>
            public IMasterModelBase GetOrAdd(IMasterModelBase businessObject)
            {
                IMasterModelBase result;
                // The lock makes the check-then-add pair atomic among GetOrAdd callers only.
                // Direct Add calls do not take this lock.
                lock (this.entities)
                {
                    if (!this.TryGet(businessObject, out result))
                    {
                        this.Add(businessObject);
                        result = businessObject;
                    }
                }
                return result;
            }

            /// <summary>
            /// Tries to get the container object with the specified key values.
            /// If the object is temporary or a wildcard this method will return the specified object.
            /// An exception will be thrown if the object type doesn't match the one of the container.
            /// </summary>
            /// <param name="businessObject">The business object.</param>
            /// <param name="foundObject">Container object</param>
            /// <returns>
            /// true if an object with the specified key is found
            /// </returns>
            /// <exception cref="System.ArgumentException">
            /// The object type {0} is not allowed.
            /// </exception>
            internal bool TryGet(IMasterModelBase businessObject, out IMasterModelBase foundObject)
            {
                foundObject = null;

                if (businessObject == null)
                {
                    throw new ArgumentNullException(nameof(businessObject));
                }

                if (businessObject.GetType() != this.ObjectType)
                {
                    throw new ArgumentException($"Object type {businessObject.GetType()} is not allowed.");
                }

                // Temporary and wildcard objects are never stored, so they count as found and are
                // returned as passed in.
                if (businessObject.ObjectType == Enums.ObjectType.Temporary || businessObject.ObjectType == Enums.ObjectType.Wildcard)
                {
                    foundObject = businessObject;
                    return true;
                }

                if (this.entities.TryGetValue(businessObject.GetKey(), out foundObject))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Adds the specified business object.
            /// </summary>
            /// <param name="businessObject">The business object.</param>
            /// <exception cref="System.ArgumentNullException"></exception>
            /// <exception cref="System.ArgumentException"></exception>
            private void Add(IMasterModelBase businessObject, bool raiseEvent)
            {
                if (businessObject == null)
                {
                    throw new ArgumentNullException(nameof(businessObject));
                }

                if (businessObject.GetType() != this.ObjectType)
                {
                    throw new ArgumentException($"Object type {businessObject.GetType()} is not allowed.");
                }

                var key = businessObject.GetKey();

                // An object with a null key, or with a key already present, is ignored silently
                // without any event being raised. The first instance stored under a key always
                // wins.
                if (key != null && !this.entities.ContainsKey(key) && this.entities.TryAdd(key, businessObject))
                {
                    if (raiseEvent)
                    {
                        this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, businessObject));
                    }

                    foreach (var info in this.properties)
                    {
                        // The value is cast with "as", so a null value, or one not derived from
                        // MasterModelBase, arrives at GetOrAdd as null and is returned unchanged.
                        // Neither case triggers a SetValue.
                        var value = info.GetValue(businessObject) as MasterModelBase;
                        var sharedValue = this.container.GetOrAdd(value);
                        if (!ReferenceEquals(value, sharedValue))
                        {
                            // The referenced object is replaced by the instance already held in
                            // the container, so that every holder shares one object per key. A
                            // referenced object that was not held yet is added to its own
                            // collection.
                            info.SetValue(businessObject, sharedValue);
                        }
                    }
                }
            }

            /// <summary>
            /// Removes the specified business object.
            /// </summary>
            /// <param name="businessObject">The business object.</param>
            /// <exception cref="System.ArgumentNullException"></exception>
            private bool Remove(IMasterModelBase businessObject, bool raiseEvent)
            {
                if (businessObject == null)
                {
                    throw new ArgumentNullException();
                }

                var key = businessObject.GetKey();
                // The out parameter is overwritten with the stored instance, so the event reports
                // the object that was actually removed, which may differ from the argument.
                if (this.entities.TryRemove(key, out businessObject))
                {
                    if (raiseEvent)
                    {
                        this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, businessObject));
                    }

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Called when [collection changed].
            /// </summary>
            /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
            private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
            {
                this.CollectionChanged?.Invoke(this, e);
            }
        }
    }
}
