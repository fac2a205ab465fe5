using System;

namespace Sap.Plc.Utilities.Attributes
{
    /// <summary>
    /// Ties a master data name to the model type that holds its objects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MasterDataObjectType : Attribute
    {
        public MasterDataObjectType(Type objectType)
        {
            this.ObjectType = objectType;
        }

        public Type ObjectType { get; }
    }
}
