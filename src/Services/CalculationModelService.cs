/*
 * Creates CalculationModel instances: a default one for a project, with an undefined id,
 * initialized standard and custom field values and a generated name, or a bare one with a given
 * id. Every path applies the inherited SetAllMetadata to the new model.
 */
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Services
{
    public class CalculationModelService : ModelService
    {
        public CalculationModel CreateDefaultCalculation(ProjectModel project)
        {
            var result = new CalculationModel(TransactionalModelBase.UndefinedId);

            SetAllMetadata(result);
            InitializeStandardFieldValues(result, true);
            InitializeCustomFieldValues(result);

            result.Project = project;
            result.Name = Resource.XSEL_Calculation_DefaultName + " " + User.Current;

            return result;
        }

        public CalculationModel CreateCalculation(long id)
        {
            var result = new CalculationModel(id);

            SetAllMetadata(result);

            return result;
        }

        public CalculationModel CreateCalculation(ProjectModel pm, long id)
        {
            var cm = new CalculationModel(id) {Project = pm};
            // Unlike the id-only overload, this links both ways, so the project's Calculations
            // list also receives the new model.
            pm.Calculations.Add(cm);

            SetAllMetadata(cm);
            return cm;
        }
    }
}
