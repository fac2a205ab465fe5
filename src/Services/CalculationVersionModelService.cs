/*
 * Creates a CalculationVersionModel with a given id, links its calculation and applies metadata.
 */
using System.Linq;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Services
{
    public class CalculationVersionModelService : ModelService
    {
        public CalculationVersionModel CreateCalculationVersionModel(long cvId, CalculationModel cm = null)
        {
            var cvm = new CalculationVersionModel(cvId) {Calculation = cm};
            // The version joins the calculation's list only when cm is non-null and holds no
            // version with the same id.
            if (cm?.CalculationVersions.All(v => v.Id != cvId) == true)
            {
                cm.CalculationVersions.Add(cvm);
            }

            SetAllMetadata(cvm);

            return cvm;
        }
    }
}
