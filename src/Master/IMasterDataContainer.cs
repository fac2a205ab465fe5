using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using Sap.Plc.DataModel.Messages;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Defines the access and management methods of all master data objects <see cref="IMasterModelBase"/> and their changes. Furthermore all <see cref="Sap.Plc.DataModel.Master.UnitOfMeasure"/> and <see cref="Sap.Plc.DataModel.Master.Currency"/> that are exposed by the server and are typically used.
    /// Its a single source for all master data that is provided by server and that is required for client side usage. All uses of the instance or different types
    /// of master data definitions and their changes it is provided by a single container instance.
    /// </summary>
    public interface IMasterDataContainer
    {
        #region Public Properties

        /// <summary>
        /// Gets all objects from the master data container as a list.
        /// </summary>
        /// <param name="businessObject">Business object for which <see cref="INotifyCollectionChanged"/> is returned</param>
        INotifyCollectionChanged this[string businessObject] { get; }

        /// <summary>
        /// Maintains all <see cref="UnitOfMeasure"/>s and is used to determine the corresponding object for each identifier <see cref="DropDownInfo"/>.
        /// </summary>
        IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures { get; }

        /// <summary>
        /// Maintains all <see cref="Currency"/>s and is used to determine the corresponding object for each identifier <see cref="DropDownInfo"/>.
        /// </summary>
        IReadOnlyDictionary<string, Currency> Currencies { get; }

        #endregion

        #region Public Methods
        /// <summary>
        /// Add an <paramref name="businessObject"/> to the <see cref="IMasterDataContainer"/>.
        /// </summary>
        /// <param name="businessObject">Business object that must be added in the master data container.</param>
        void Add(IMasterModelBase businessObject);

        /// <summary>
        /// Adds a range of business objects to the master data container.
        /// </summary>
        /// <param name="businessObjects">Business objects that must be added in the master data container.</param>
        void AddRange(IEnumerable<IMasterModelBase> businessObjects);

        /// <summary>
        /// Clears all business objects for given type.
        /// </summary>
        void Clear(IList<Type> ignoredTypes);

        /// <summary>
        /// Clears all business objects for given type.
        /// </summary>
        /// <typeparam name="TObject">Type of objects that must be cleared.</typeparam>
        void Clear<TObject>()
            where TObject : IMasterModelBase;

        /// <summary>
        /// Returns true, if requested business object is present in master data container.
        /// </summary>
        /// <param name="businessObject">Business object to be checked</param>
        /// <returns>True or False based on object presence.</returns>
        bool Contains(IMasterModelBase businessObject);

        /// <summary>
        /// Valid keys: <para/>
        /// string (only for Identifieable objects) <para/>
        /// <see cref="IMasterModelBase.GetKey"/> (only for Identifieable objects) <para/>
        /// <see cref="IMasterModelBase.GetSurrogateKey"/> <para/>
        /// <see cref="IMasterModelBase.GetDescription"/> <para/>
        /// <see cref="IMasterModelBase.GetKeyDescription"/> <para/>
        /// </summary>
        TObject GetObject<TObject>(object key, bool allowCreate = false, bool allowTemporary = false, bool isDummyObject = false)
            where TObject : IMasterModelBase;


        /// <summary>
        /// Gets the <paramref name="businessObject"/> from the master data container or adds it to the master data container
        /// if it is not present.
        /// </summary>
        /// <param name="businessObject">Business object to be checked in master data container</param>
        /// <returns>Returns the business object from the master data container.</returns>
        IMasterModelBase GetOrAdd(IMasterModelBase businessObject);

        /// <summary>
        /// Removes <paramref name="businessObject"/> from the master data container.
        /// </summary>
        /// <param name="businessObject">Business object that must be removed from the master data container.</param>
        void Remove(IMasterModelBase businessObject);

        /// <summary>
        /// Removes the range of <paramref name="businessObjects"/> from the master data container.
        /// </summary>
        /// <param name="businessObjects">Business objects that must be removed from the master data container.</param>
        void RemoveRange(IEnumerable<IMasterModelBase> businessObjects);

        /// <summary>
        /// Replaces the <paramref name="businessObject"/> present in container with a new instance or
        /// adds the <paramref name="businessObject"/> to the master data container if it is not present.
        /// </summary>
        /// <param name="businessObject">Business object that must be replaced in master data container.</param>
        void ReplaceOrAdd(IMasterModelBase businessObject);


        /// <summary>
        /// Returns all <see cref="IMasterModelBase"/> defintions of requested <paramref name="objectType"/>.
        /// </summary>
        /// <param name="objectType">The master data object type.</param>
        /// <returns>Returns all <see cref="IMasterModelBase"/> defintions.</returns>
        IList<IMasterModelBase> ToList(Type objectType);

        /// <summary>
        /// Returns all <see cref="IMasterModelBase"/> defintions of type <typeparamref name="TObject"/>.
        /// </summary>
        /// <typeparam name="TObject">The master data object type.</typeparam>
        /// <param name="sort">Flag that indicates whether to sort objects with <see cref="IComparable.CompareTo(object)"/></param>
        /// <returns>Returns all <see cref="IMasterModelBase"/> defintions.</returns>
        IList<TObject> ToList<TObject>(bool sort = true);

        /// <summary>
        /// Returns the given masterdata object.
        /// </summary>
        IMasterModelBase Get(IMasterModelBase masterDataObject);

        /// <summary>
        /// Filters master data objects of type <typeparamref name="TObject"/> based on given filter condition <paramref name="filter"/> .
        /// </summary>
        /// <typeparam name="TObject">The master data object type.</typeparam>
        /// <param name="filter">Filter condition.</param>
        /// <returns>Filtered list of <see cref="IMasterModelBase"/> defintions.</returns>
        IEnumerable<TObject> Filter<TObject>(Func<TObject, bool> filter)
                 where TObject : IMasterModelBase;
        #endregion

        /// <summary>
        /// Removes dummy objects of the given types. The result is keyed by type and holds a list
        /// of strings per type.
        /// </summary>
        Dictionary<Type, List<string>> RemoveDummyObjectsFromContainerByType(List<Type> typesOfObjects);
    }
}
