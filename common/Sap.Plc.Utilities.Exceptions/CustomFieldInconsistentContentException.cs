using System;

namespace Sap.Plc.Utilities.Exceptions
{
    /// <summary>
    /// Thrown when a custom field value does not fit the type its metadata names.
    /// </summary>
    public class CustomFieldInconsistentContentException : Exception
    {
        public CustomFieldInconsistentContentException(string message)
            : base(message)
        {
        }
    }
}
