/*
 * Creates one-time cost models: a project-level cost with a temporary negative id, and a
 * product-level cost that ties such an id to a calculation's id and name. Both get the inherited
 * metadata.
 */
using Sap.Plc.DataModel.Lifecycle;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Services
{
    public class OneTimeCostModelService : ModelService
    {
        /// <summary>
        /// Static, so the counter is shared by all service instances: the first project cost gets
        /// -1, the next -2, and so on.
        /// </summary>
        private static long uniqueId = -1;

        public OneTimeProjectCostModel CreateOneTimeProjectCostModel(ProjectModel projectModel)
        {
            var projectCostModel = new OneTimeProjectCostModel
            {
                ProjectId = projectModel.ProjectId,
                ControllingArea = projectModel.ControllingArea,
                OneTimeCostId = uniqueId,
                FixedCostPortion = 100m,
            };
            uniqueId--;

            SetAllMetadata(projectCostModel);

            return projectCostModel;
        }

        public OneTimeProductCostModel CreateOneTimeProductCostModel(OneTimeProjectCostModel oneTimeProjectCostModel,
            CalculationModel calculationModel)
        {
            // The product cost reuses the project cost's id, so the project cost has to be created
            // first.
            var productCostModel = new OneTimeProductCostModel(oneTimeProjectCostModel.OneTimeCostId, calculationModel.Id)
            {
                CalculationName = calculationModel.Name, IsSelected = false,
            };

            SetAllMetadata(productCostModel);

            return productCostModel;
        }
    }
}
