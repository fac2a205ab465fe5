/*
 * Fills a CalculationVersionTempModel with starting values. One SetDefaults overload prepares a
 * new version: undefined id, metadata, initialized standard and custom fields, dirty and writable,
 * linked to a calculation. It then takes the exchange rate type, currency, valuation date and
 * price strategies from that calculation's project. The other overload only sets a given id and
 * calculation, metadata and writability.
 */
using System;
using Sap.Plc.Common.Utilities.Extensions;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Services
{
    public class CalculationVersionTempModelService : ModelService
    {
        internal void SetDefaults(
            CalculationVersionTempModel model,
            CalculationModel calculation,
            Currency reportCurrency = null,
            PriceDeterminationStrategy materialStrategy = null,
            PriceDeterminationStrategy activityStrategy = null)
        {
            calculation.ThrowIfNull();

            model.Id = TransactionalModelBase.UndefinedId;
            SetAllMetadata(model);
            InitializeStandardFieldValues(model, true);
            InitializeCustomFieldValues(model);

            model.IsDirty = true;
            model.IsWritable = true;

            model.Calculation = calculation;

            model.SelectedTotalComponentSplit = "TOTAL_COST";
            model.SelectedTotalCostingSheet = "TOTAL_COST";

            // Must run after Calculation is set, since the project is reached through
            // model.Calculation.
            SetDefaultValuesFromProject(model, reportCurrency, materialStrategy, activityStrategy);
        }

        internal void SetDefaults(CalculationVersionTempModel model, long id, CalculationModel cm)
        {
            model.Id = id;
            model.Calculation = cm;

            SetAllMetadata(model);
            model.IsWritable = true;
        }

        private void SetDefaultValuesFromProject(CalculationVersionTempModel cvTemp, Currency reportCurrency, PriceDeterminationStrategy materialStrategy = null,
            PriceDeterminationStrategy activityStrategy = null)
        {
            // Without a calculation project, the model keeps the values that field initialization
            // gave it.
            if (cvTemp?.Calculation?.Project == null)
            {
                return;
            }

            var project = cvTemp.Calculation.Project;

            // A null project exchange rate type leaves the current value in place.
            if (project.ExchangeRateType != null)
            {
                cvTemp.ExchangeRateType = project.ExchangeRateType;
            }

            // Explicit arguments take precedence over project values, and a project without a
            // valuation date gives the current local time.
            cvTemp.ReportCurrency = reportCurrency ?? project.ReportingCurrency;
            cvTemp.ValuationDate = project.ValuationDate ?? DateTime.Now;
            cvTemp.MaterialPriceStrategy = materialStrategy ?? project.MaterialPriceDeterminationStrategy;
            cvTemp.ActivityPriceStrategy = activityStrategy ?? project.ActivityPriceDeterminationStrategy;
        }
    }
}
