/*
 * Contract for an observable price: fixed and variable portions, each with a display counterpart,
 * in a transaction currency per price unit and unit of measure, plus its source, project,
 * controlling area, validity and an optional split into price components.
 */
using System;

namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Contracts;
    using Sap.Plc.Common.Contracts.Interfaces;
    using Sap.Plc.DataModel.Transactional;

    public interface IPrice : IObservableObject
    {
        PriceSource PriceSource { get; set; }

        decimal PriceFixedPortion { get; set; }

        decimal PriceVariablePortion { get; set; }

        decimal PriceFixedPortionDisplay { get; set; }

        decimal PriceVariablePortionDisplay { get; set; }

        Currency PriceTransactionCurrency { get; set; }

        decimal PriceUnit { get; set; }

        UnitOfMeasure PriceUnitUoM { get; set; }

        ProjectModel Project { get; set; }

        /// <summary>
        /// ValidFromAssignment is non-nullable, while ValidToAssignment and LastChangedOn may be
        /// null.
        /// </summary>
        DateTime ValidFromAssignment { get; set; }

        DateTime? LastChangedOn { get; set; }

        DateTime? ValidToAssignment { get; set; }

        bool IsPriceSplitActive { get; set; }

        ObservableCollectionExtension<PriceComponent> PriceComponents {get; set;}

        ControllingArea ControllingArea { get; set; }

        string PriceId { get; set; }

        int DeterminationOrder { get; set; }
    }
}
