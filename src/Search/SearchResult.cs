/*
 * Carries one row of search output: which entity matched (type, id and name), its cost and
 * quantity as nullable numbers with unit ids and combined display texts, creation and modification
 * stamps, and the project, calculation and version it belongs to. Every member is a plain
 * auto-property, so nothing here derives one value from another.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.Utilities.Enums;
using System;

namespace Sap.Plc.DataModel.Search
{
    public class SearchResult : ObservableObject
    {
        public EntityTypes? EntityType { get; set; }

        public string EntityId { get; set; }

        public string EntityName { get; set; }

        public string CustomerName { get; set; }

        public decimal? TotalCost { get; set; }

        public string TotalCostUomId { get; set; }

        /// <summary>
        /// Stored exactly as assigned; it is not built from TotalCost and TotalCostUomId here.
        /// </summary>
        public string TotalCostAndUom { get; set; }

        public decimal? TotalQuantity { get; set; }

        public string TotalQuantityUomId { get; set; }

        public string TotalQuantityAndUom { get; set; }

        public DateTime? LastModifiedOn { get; set; }

        public string LastModifiedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public string ProjectId { get; set; }

        public string ProjectPath { get; set; }

        public long? CalculationId { get; set; }

        public long? CalculationVersionId { get; set; }

        public string ObjectPath { get; set; }

        public bool DisplayObjectPath { get; set; }

        public CalculationVersionType? CalculationVersionType { get; set; }

        public string BaseVersionName { get; set; }
    }
}
