/*
 * Immutable result pairing a CalculationVersionServiceCodes state with an optional
 * CalculationVersionTempModel; the model stays null when a caller passes only the state.
 */
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Services
{
    public class CalculationVersionServiceResult
    {
        public CalculationVersionServiceResult(
            CalculationVersionServiceCodes state,
            CalculationVersionTempModel model = null)
        {
            State = state;
            Model = model;
        }

        public CalculationVersionServiceCodes State { get; }

        public CalculationVersionTempModel Model { get; }
    }
}
