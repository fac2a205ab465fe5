/*
 * Bundles a collection of server messages with a calculation version model of the same item type
 * T. Both are stored as given, null included, and are read-only afterwards.
 */
using System.Collections.Generic;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Messages
{
    public class CalculationEngineInfo<T> where T : ItemHierarchicalBaseModel<T>
    {
        public ICollection<IMessage> ServerMessages { get; }
        public CalculationVersionBaseModel<T> CalculationVersionBaseModel { get; }

        public CalculationEngineInfo(ICollection<IMessage> serverMessages,
            CalculationVersionBaseModel<T> calculationVersionBaseModel)
        {
            ServerMessages = serverMessages;
            CalculationVersionBaseModel = calculationVersionBaseModel;
        }
    }
}
