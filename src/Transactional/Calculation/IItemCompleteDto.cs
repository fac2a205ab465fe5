using System;
using System.Collections.ObjectModel;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Transactional.Master;

namespace Sap.Plc.DataModel.Transactional.Calculation
{
    /// <summary>
    /// Item dto data.
    /// </summary>
    public interface IItemCompleteDto : IDocumentDto, IMaterialDto, ISortableItem
    {
        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        decimal? Quantity { get; set; }

        /// <summary>
        /// Gets or sets the SAP Account Id.
        /// </summary>
        /// <value>
        /// SAP Account Id.
        /// </value>
        string AccountId { get; set; }

        /// <summary>
        /// Gets or sets the SAP Activity Type Id.
        /// </summary>
        /// <value>
        /// SAP Activity Type Id.
        /// </value>
        string ActivityTypeId { get; set; }

        /// <summary>
        /// Gets or sets the base quantity.
        /// </summary>
        /// <value>
        /// The base quantity.
        /// </value>
        decimal? BaseQuantity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether base quantity is manual.
        /// </summary>
        /// <value>
        /// <c>true</c> if base quantity is manual; otherwise, <c>false</c>.
        /// </value>
        bool? BaseQuantityIsManual { get; set; }

        /// <summary>
        /// Gets or sets the business area identifier.
        /// </summary>
        /// <value>
        /// The business area identifier.
        /// </value>
        string BusinessAreaId { get; set; }

        /// <summary>
        /// Gets or sets the process identifier.
        /// </summary>
        /// <value>
        /// The process identifier.
        /// </value>
        string ProcessId { get; set; }

        /// <summary>
        /// Gets or sets the calculation version identifier.
        /// </summary>
        /// <value>
        /// The calculation version identifier.
        /// </value>
        long? CalculationVersionId { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        string Comment { get; set; }

        /// <summary>
        /// Gets or sets the company code identifier.
        /// </summary>
        /// <value>
        /// The company code identifier.
        /// </value>
        string CompanyCodeId { get; set; }

        /// <summary>
        /// Gets or sets the confidence level identifier.
        /// </summary>
        /// <value>
        /// The confidence level identifier.
        /// </value>
        Nullable<int> ConfidenceLevelId { get; set; }

        /// <summary>
        /// Gets or sets the cost center identifier.
        /// </summary>
        /// <value>
        /// The cost center identifier.
        /// </value>
        string CostCenterId { get; set; }

        /// <summary>
        /// SAP Lot size.
        /// <para>Each item is calculated for certain number of pieces - lot size. The total cost is divided by lot size to calculate the cost of one piece - unit cost. The lot size is then multiplied with unit cost to obtain the total cost.
        /// The size represents the number of pieces.
        /// </para>
        /// </summary>
        decimal? LotSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether lot size is set manually.
        /// </summary>
        /// <value>
        /// <c>true</c> if lot size is manual; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> LotSizeIsManual { get; set; }

        /// <summary>
        /// SAP UoM for lot size.
        /// See <seealso cref="LotSize"/> for more details.
        /// </summary>
        string LotSizeUoMId { get; set; }

        /// <summary>
        /// Gets or sets the created on.
        /// </summary>
        /// <value>
        /// The created on.
        /// </value>
        Nullable<DateTime> CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>
        /// The created by.
        /// </value>
        string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the engineering change number identifier.
        /// </summary>
        /// <value>
        /// The engineering change number identifier.
        /// </value>
        string EngineeringChangeNumberId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// <c>True</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> IsActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is indicator has impact on final costs.
        /// </summary>
        /// <value>
        /// <c>True</c> if this instance is indicator has impact on final costs; otherwise, <c>False</c>.
        /// </value>
        Nullable<bool> IsRelevantToCostingInErp { get; set; }

        /// <summary>
        /// Gets or sets the item category id.
        /// </summary>
        /// <value>
        /// Item category id.
        /// </value>
        Nullable<int> ChildItemCategoryId { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        Nullable<int> ItemCategory { get; set; }

        /// <summary>
        /// Gets or sets the item description.
        /// </summary>
        /// <value>
        /// The item description.
        /// </value>
        string ItemDescription { get; set; }

        /// <summary>
        /// Gets or sets the last modified on.
        /// </summary>
        /// <value>
        /// The last modified on.
        /// </value>
        Nullable<DateTime> LastModifiedOn { get; set; }

        /// <summary>
        /// Gets or sets the last modified by.
        /// </summary>
        /// <value>
        /// The last modified by.
        /// </value>
        string LastModifiedBy { get; set; }

        /// <summary>
        /// Gets or sets the other cost.
        /// </summary>
        /// <value>
        /// The other cost.
        /// </value>
        Nullable<decimal> OtherCost { get; set; }

        /// <summary>
        /// Gets or sets the fixed cost part.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> OtherCostFixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable cost part.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> OtherCostVariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the id of the overhead group.
        /// </summary>
        /// <value>
        /// The overhead group.
        /// </value>
        string OverheadGroupId { get; set; }

        /// <summary>
        /// Gets or sets the parent item identifier.
        /// </summary>
        /// <value>
        /// The parent item identifier.
        /// </value>
        Nullable<long> ParentItemId { get; set; }

        /// <summary>
        /// Gets or sets the plant identifier.
        /// </summary>
        /// <value>
        /// The plant identifier.
        /// </value>
        string PlantId { get; set; }

        /// <summary>
        /// SAP Valuation price (alias Surcharge).
        /// </summary>
        Nullable<decimal> Surcharge { get; set; }

        /// <summary>
        /// Gets or sets the fixed price part.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> PriceFixedPortion { get; set; }

        /// <summary>
        /// Indicates whether the Price fixed portion is set manually or not.
        /// </summary>
        Nullable<bool> PriceFixedPortionIsManual { get; set; }

        /// <summary>
        /// Gets or sets the price for total quantity.
        /// </summary>
        /// <value>
        /// The price for total quantity.
        /// </value>
        Nullable<decimal> PriceForTotalQuantity { get; set; }

        /// <summary>
        /// Gets or sets the fixed price for total quantity.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> PriceForTotalQuantityFixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable price for total quantity.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> PriceForTotalQuantityVariablePortion { get; set; }

        /// <summary>
        /// Identifier for fill data for item.
        /// </summary>
        /// <value>
        /// The item overhead fill data identifier.
        /// </value>
        string PriceSourceId { get; set; }

        /// <summary>
        /// Source type of the Price.
        /// <para>User shouldn't overwrite the Source value that is coming from ERP.</para>
        /// </summary>
        /// <value>
        /// The source type.
        /// </value>
        Nullable<SourceType> PriceSourceType { get; set; }

        /// <summary>
        /// Gets or sets the currency identifier of the price for total quantity.
        /// </summary>
        /// <value>
        /// The currency identifier of the price for total quantity.
        /// </value>
        string PriceTransactionCurrencyId { get; set; }

        /// <summary>
        /// Gets or sets the price unit (of price source).
        /// </summary>
        /// <value>
        /// The price unit.
        /// </value>
        Nullable<decimal> PriceUnit { get; set; }

        /// <summary>
        /// Indicates whether the PriceUnit and PriceUnitUoMId fields was set manually or not.
        /// </summary>
        bool? PriceUnitIsManual { get; set; }

        /// <summary>
        /// Gets or sets the price unit uom.
        /// </summary>
        /// <value>
        /// The price unit uom.
        /// </value>
        string PriceUnitUoMId { get; set; }

        /// <summary>
        /// Gets or sets the variable price also known as  Non Tariff Barriers - NTB.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> PriceVariablePortion { get; set; }

        /// <summary>
        /// Indicates whether the Price variable portion is set manually or not.
        /// </summary>
        Nullable<bool> PriceVariablePortionIsManual { get; set; }

        /// <summary>
        /// Gets or sets the profit center identifier.
        /// </summary>
        /// <value>
        /// The profit center identifier.
        /// </value>
        string ProfitCenterId { get; set; }

        /// <summary>
        /// Gets or sets the total quantity dependency.
        /// </summary>
        /// <value>
        /// The total quantity dependency.
        /// </value>
        Nullable<int> TotalQuantityDependsOn { get; set; }

        /// <summary>
        /// Gets or sets the total quantity of variants.
        /// </summary>
        /// <value>
        /// The total quantity of variants.
        /// </value>
        Nullable<decimal> TotalQuantityOfVariants { get; set; }

        /// <summary>
        /// Gets or sets the quantity calculated.
        /// </summary>
        /// <value>
        /// The quantity calculated.
        /// </value>
        Nullable<decimal> QuantityCalculated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="Quantity"/> is manual.
        /// </summary>
        /// <value>
        /// <c>true</c> if quantity is manual; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> QuantityIsManual { get; set; }

        /// <summary>
        /// Gets or sets the quantity uo m identifier.
        /// </summary>
        /// <value>
        /// The quantity uo m identifier.
        /// </value>
        string QuantityUoMId { get; set; }

        /// <summary>
        /// Gets or sets the referenced calculation version identifier.
        /// </summary>
        /// <value>
        /// The referenced calculation version identifier.
        /// </value>
        Nullable<long> ReferencedCalculationVersionId { get; set; }

        /// <summary>
        /// Gets or sets the session identifier.
        /// </summary>
        /// <value>
        /// The session identifier.
        /// </value>
        string SessionId { get; set; }

        /// <summary> Gets or sets the target cost. </summary>
        Nullable<decimal> TargetCost { get; set; }

        /// <summary>Gets or sets the target cost currency identifier.</summary>
        string TargetCostCurrencyId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether target cost is manual.
        /// </summary>
        /// <value>
        /// <c>true</c> if target cost is manual; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> TargetCostIsManual { get; set; }

        /// <summary>
        /// Gets or sets the total cost.
        /// </summary>
        /// <value>
        /// The total cost.
        /// </value>
        Nullable<decimal> TotalCost { get; set; }

        /// <summary>
        /// Gets or sets the fixed total cost.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> TotalCostFixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable total cost.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> TotalCostVariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the total cost per part.
        /// </summary>
        /// <value>
        /// The total cost per pc.
        /// </value>
        Nullable<decimal> TotalCostPerUnit { get; set; }

        /// <summary>
        /// Gets or sets the fixed part of the total cost per part.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> TotalCostPerUnitFixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable part of the total cost per part.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> TotalCostPerUnitVariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the total cost for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The total cost for the second SAP Controlling Area.
        /// </value>
        Nullable<decimal> TotalCost2 { get; set; }

        /// <summary>
        /// Gets or sets the fixed part of the total cost for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> TotalCost2FixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable part of the total cost for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> TotalCost2VariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the total cost per part for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The total cost per pc.
        /// </value>
        Nullable<decimal> TotalCost2PerUnit { get; set; }

        /// <summary>
        /// Gets or sets the fixed part of the total cost per part for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> TotalCost2PerUnitFixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable part of the total cost per part for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> TotalCost2PerUnitVariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the price for total quantity for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The price for total quantity for the second SAP Controlling Area.
        /// </value>
        Nullable<decimal> PriceForTotalQuantity2 { get; set; }

        /// <summary>
        /// Gets or sets the fixed price for total quantity for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> PriceForTotalQuantity2FixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable price for total quantity for the second SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> PriceForTotalQuantity2VariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the total cost for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The total cost for the third SAP Controlling Area.
        /// </value>
        Nullable<decimal> TotalCost3 { get; set; }

        /// <summary>
        /// Gets or sets the fixed part of the total cost for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> TotalCost3FixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable part of the total cost for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> TotalCost3VariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the total cost per part for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The total cost per pc.
        /// </value>
        Nullable<decimal> TotalCost3PerUnit { get; set; }

        /// <summary>
        /// Gets or sets the fixed part of the total cost per part for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> TotalCost3PerUnitFixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable part of the total cost per part for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> TotalCost3PerUnitVariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the price for total quantity for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The price for total quantity for the third SAP Controlling Area.
        /// </value>
        Nullable<decimal> PriceForTotalQuantity3 { get; set; }

        /// <summary>
        /// Gets or sets the fixed price for total quantity for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The fixed.
        /// </value>
        Nullable<decimal> PriceForTotalQuantity3FixedPortion { get; set; }

        /// <summary>
        /// Gets or sets the variable price for total quantity for the third SAP Controlling Area.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        Nullable<decimal> PriceForTotalQuantity3VariablePortion { get; set; }

        /// <summary>
        /// Gets or sets the total quantity.
        /// </summary>
        /// <value>
        /// The total quantity.
        /// </value>
        Nullable<decimal> TotalQuantity { get; set; }

        /// <summary>
        /// Gets or sets the total quantity uo m identifier.
        /// </summary>
        /// <value>
        /// The total quantity uo m identifier.
        /// </value>
        string TotalQuantityUoMId { get; set; }

        /// <summary>
        /// Gets or sets the valuation class identifier.
        /// </summary>
        /// <value>
        /// The valuation class identifier.
        /// </value>
        string ValuationClassId { get; set; }

        /// <summary>
        /// Gets or sets the vendor identifier.
        /// </summary>
        /// <value>
        /// The vendor identifier.
        /// </value>
        string VendorId { get; set; }

        /// <summary>
        /// Gets or sets the purchasing group id. Reference to the organization responsible for purchasing a certain material, group of materials, or service.
        /// </summary>
        string PurchasingGroup { get; set; }

        /// <summary>
        /// Gets or sets the Outline Agreement (or Quotation) Id
        /// </summary>
        string PurchasingDocument { get; set; }

        /// <summary>
        /// Gets or sets the local content.
        /// </summary>
        /// <value>
        /// The local content.
        /// </value>
        Nullable<decimal> LocalContent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is disabling price determination.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is disabling price determination; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> IsDisablingPriceDetermination { get; set; }

        /// <summary>
        /// Gets or sets the highlightColor.
        /// </summary>
        /// <value>
        /// The highlightColor.
        /// </value>
        Nullable<bool> HighlightYellow { get; set; }

        /// <summary>
        /// Gets or sets the highlightColor.
        /// </summary>
        /// <value>
        /// The highlightColor.
        /// </value>
        Nullable<bool> HighlightGreen { get; set; }

        /// <summary>
        /// Gets or sets the highlightColor.
        /// </summary>
        /// <value>
        /// The highlightColor.
        /// </value>
        Nullable<bool> HighlightOrange { get; set; }

        /// <summary>
        /// Gets or sets the work center identifier.
        /// </summary>
        /// <value>
        /// The processing work center identifier.
        /// </value>
        string WorkCenterId { get; set; }

        /// <summary>
        /// Gets or sets the price identifier (FillDataId).
        /// </summary>
        /// <value>
        /// The processing price identifier.
        /// </value>
        string PriceId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is price split active.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is price split active; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> IsPriceSplitActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is disabling account determination.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is disabling account determination; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> IsDisablingAccountDetermination { get; set; }

        /// <summary>
        /// Gets or sets the category of the work center.
        /// </summary>
        Nullable<WorkCenterCategories> WorkCenterCategory { get; set; }

        /// <summary>
        /// Gets or sets efficiency.
        /// </summary>
        Nullable<decimal> Efficiency { get; set; }

        /// <summary>
        /// Gets or sets the determined account identifier.
        /// </summary>
        /// <value>
        /// The determined account identifier.
        /// </value>
        string DeterminedAccountId { get; set; }

        /// <summary>
        /// Gets a read-only dictionary containing the dynamic properties.
        /// </summary>
        ReadOnlyDictionary<string, object> DynamicProperties { get; }

        /// <summary>
        /// Copies given dictionary to dynamic property dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <remarks>
        /// Creates deep copy of given dictionary.
        /// </remarks>
        void DynamicPropertiesCopyAndSet(System.Collections.Generic.Dictionary<string, object> dictionary);
    }
}
