/*
 * Property-only attribute that carries a technical name and a required flag, with no logic of its
 * own.
 */
using System;

namespace Sap.Plc.DataModel.Import
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ImportFieldAttribute : Attribute
    {
        public string TechnicalName { get; set; }
        public bool Required { get; set; }
    }
}
