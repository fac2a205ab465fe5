/*
 * Base for master data models that carry a string Id besides their key; Create builds an instance
 * of a given type through MasterModelBase.Create and then assigns the Id.
 */
using System;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Master
{
    public abstract class IdentifieableMasterModelBase<T> : MasterModelBase<T>, IIdentifieableMasterModelBase
    {
        public abstract string Id { get; set; }

        protected IdentifieableMasterModelBase(T key) : base(key)
        {
        }

        protected IdentifieableMasterModelBase() : base((ModelService)null)
        {
        }

        public static IIdentifieableMasterModelBase Create(Type masterDataType, Enums.ObjectType objectType, string id)
        {
            // The type check comes first, so MasterModelBase.Create is only called for types
            // implementing the interface; a null result also fails the pattern match and reaches
            // the exception.
            if (typeof(IIdentifieableMasterModelBase).IsAssignableFrom(masterDataType) &&
                MasterModelBase.Create(masterDataType, objectType) is IIdentifieableMasterModelBase value)
            {
                value.Id = id;
                return value;
            }

            throw new ArgumentException("masterDataType is no implementation of IIdentifieableMasterModelBase.");
        }
    }
}
