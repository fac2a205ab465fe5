using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Utilities.Extensions;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// Specialized calculation version model for temp calculations, whose
    /// root item is an <see cref="ItemTempModel"/>.
    /// </summary>
    [Metadata("CALCULATION_VERSION")]
    public class CalculationVersionTempModel : CalculationVersionBaseModel<ItemTempModel>
    {
        /// <summary>
        /// Initializes a calculation version model with the given unique
        /// identifier.
        /// </summary>
        /// <param name="modelService">
        /// The service that sets the defaults.
        /// </param>
        /// <param name="id">
        /// The unique identifier.
        /// </param>
        public CalculationVersionTempModel(CalculationVersionTempModelService modelService, long id) : base(id)
        {
            // Assigned before SetDefaults so the service can already reach this model's
            // ModelService during setup.
            ModelService = modelService;
            // SetDefaults runs inside the constructor, before subclass state exists; it must not
            // rely on anything set after this line.
            modelService.SetDefaults(this, id, null);
        }

        /// <summary>
        /// Initializes a calculation version model with the given unique
        /// identifier and a reference to a parent calculation.
        /// </summary>
        /// <param name="modelService">
        /// The service that sets the defaults.
        /// </param>
        /// <param name="id">
        /// The unique identifier.
        /// </param>
        /// <param name="calculation">
        /// The parent calculation.
        /// </param>
        public CalculationVersionTempModel(CalculationVersionTempModelService modelService, long id, CalculationModel calculation)
            : base(id)
        {
            ModelService = modelService;
            modelService.SetDefaults(this, id, calculation);
        }

        /// <summary>
        /// Initializes a calculation version model with a parent calculation
        /// model and an optional report currency.
        /// </summary>
        /// <param name="modelService">
        /// The service that sets the defaults.
        /// </param>
        /// <param name="calculation">
        /// The parent calculation.
        /// </param>
        /// <param name="currency">
        /// The report currency of the base calculation.
        /// </param>
        public CalculationVersionTempModel(CalculationVersionTempModelService modelService, CalculationModel calculation, Currency currency = null)
            : base(UndefinedId)
        {
            ModelService = modelService;
            // Passes null for both strategies, which leaves them to SetDefaults.
            modelService.SetDefaults(this, calculation, currency, null, null);
        }

        /// <summary>
        /// Initializes a calculation version model with a parent calculation
        /// model, an optional report currency and optional price strategies.
        /// </summary>
        /// <param name="modelService">
        /// The service that sets the defaults.
        /// </param>
        /// <param name="calculation">
        /// The parent calculation.
        /// </param>
        /// <param name="currency">
        /// The report currency of the base calculation.
        /// </param>
        /// <param name="materialStrategy">
        /// The material price strategy.
        /// </param>
        /// <param name="activityStrategy">
        /// The activity price strategy.
        /// </param>
        public CalculationVersionTempModel(CalculationVersionTempModelService modelService, CalculationModel calculation, Currency currency = null, PriceDeterminationStrategy materialStrategy = null, PriceDeterminationStrategy activityStrategy = null)
            : base(UndefinedId)
        {
            // This overload and the three-argument one both accept (service, calculation) or
            // (service, calculation, currency); such calls are ambiguous and will not compile
            // without naming the strategy arguments.
            ModelService = modelService;
            modelService.SetDefaults(this, calculation, currency, materialStrategy, activityStrategy);
        }

        public ModelService ModelService { get; }

        /// <summary>
        /// A special case method to change the report currency while returning
        /// all the item's work and activity hierarch semantics.
        /// </summary>
        /// <param name="newCurrency">
        /// The new report currency.
        /// </param>
        public void ChangeReportingCurrencyAndAdaptAssemblies(Currency newCurrency)
        {
            // The version currency is set first so listeners see the new report currency before
            // the items change.
            this.ReportCurrency = newCurrency;

            // Change the price transaction currency for the items
            // in the hierachy
            this.RootItem.ToEnumerable()
                .TreeMap(
                    i => i.ChildItems,
                    i =>
                    {
                        // Only items selected by the predicate are updated, namely those with
                        // children, so leaf items keep their own transaction currency. This
                        // assumes RootItem is not null.
                        i.PriceTransactionCurrency = newCurrency;
                    },
                    i => !i.ChildItems.IsNullOrEmpty());
        }
    }
}
