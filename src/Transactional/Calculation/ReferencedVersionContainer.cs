using System.Collections.Generic;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// Holds the versions that the items of a calculation version reference.
    /// </summary>
    public class ReferencedVersionContainer
    {
        public IList<CalculationVersionModel> ReferencedVersions { get; } = new List<CalculationVersionModel>();
    }
}
