/*
 * Wraps either a result object or a list of import errors. Success and HasErrors look only at the
 * error list, never at whether Result was set.
 */
using Sap.Plc.Utilities.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Sap.Plc.DataModel.Import
{
    public class ImportResult<T>
    {
        public IReadOnlyList<ImportError> Errors { get; } = new List<ImportError>();

        public ImportResult(IEnumerable<ImportError> errors)
        {
            // A null list keeps the empty default list, so Errors is never null.
            if (errors != null)
            {
                Errors = errors.ToList();
            }
        }

        public ImportResult(T resultObject)
        {
            Result = resultObject;
        }

        public ImportResult(ImportError error) : this(new List<ImportError> { error })
        {
        }

        public T Result { get; }
        public bool HasErrors => Errors.Count > 0;
        public bool Success => Errors.IsNullOrEmpty();
    }
}
