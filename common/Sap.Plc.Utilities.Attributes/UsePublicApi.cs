using System;

namespace Sap.Plc.Utilities.Attributes
{
    /// <summary>
    /// Marks a master data name whose objects are read through the public endpoints of the backend.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class UsePublicApi : Attribute
    {
    }
}
