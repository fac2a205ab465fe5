using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System;
using System.Collections.Generic;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Master.Sheet
{
  /// <summary>
  /// <para>
  /// This class represents overhead elements of a costing sheet.
  /// It shall be possible to define a sequence and rule of
  /// <see cref="Overhead"/> elements. These rules are modeled by means
  /// of <see cref="Overhead"/> entities.
  /// </para>
  /// <para>
  /// How to control which overhead shall be re-calculated because 
  /// of the updated data. Obviously there is some dependency between
  /// the rows. </para>
  /// </summary>
  public class Overhead : CostingSheetRow, ITotals
    {
    string overheadId;
    Account creditAccount;
    int? costPortion;
    bool useDefaultCostPortion;
    CostingSheetRow reference;
    bool isTotalCost;
    bool isTotalCost2;
    bool isTotalCost3;
    /// <summary>
    /// New overheads default to a rolled-up value.
    /// </summary>
    bool isRolledUpValue = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="Overhead"/> class.
    /// </summary>
    /// <param name="key"></param>
    public Overhead(Tuple<string, CostingSheet> key) : base(key)
    {
      // Sets the row type in the constructor, so every Overhead always carries the Overhead type.
      Type = CostingSheetRowType.Overhead;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Overhead"/> class.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="useDefaultCostPortion"></param>
    public Overhead(Tuple<string, CostingSheet> key, bool useDefaultCostPortion) : this(key)
    {
      // Uses the default cost portion only when asked to; false leaves the cost portion editable.
      UseDefaultCostPortion = useDefaultCostPortion;
    }

    /// <summary>
    /// Gets the overhead rows.
    /// </summary>
    /// <value>
    /// The children.
    /// </value>
    public IObservableCollectionExtension<OverheadRow> OverheadRows { get; } = new ObservableCollectionExtension<OverheadRow>();

    /// <summary>
    /// Overhead ID
    /// </summary>
    public string OverheadId
    {
      get => overheadId;
      set => Set(ref overheadId, value);
    }

    /// <summary>
    /// Credit Account
    /// </summary>
    public Account CreditAccount
    {
      get => creditAccount;
      set => Set(ref creditAccount, value);
    }

    /// <summary>
    /// Cost Portion in percents
    /// </summary>
    [Metadata("CREDIT_FIXED_COST_PORTION")]
    public int? CostPortion
    {
      // Nullable, so a missing percentage stays distinct from zero.
      get => costPortion;
      set => Set(ref costPortion, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is rolled up value.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is rolled up value; otherwise, <c>false</c>.
    /// </value>
    public bool IsRolledUpValue
    {
      get => isRolledUpValue;
      set => Set(ref isRolledUpValue, value);
    }

    /// <summary>
    /// Use default cost portion or not
    /// </summary>
    [Metadata("USE_DEFAULT_FIXED_COST_PORTION")]
    public bool UseDefaultCostPortion
    {
      get => useDefaultCostPortion;
      set => Set(ref useDefaultCostPortion, value);
    }

    /// <summary>
    /// The reference of this overhead.
    /// </summary>
    public CostingSheetRow Reference
    {
      // Holds at most one row. References derives its zero-or-one element list from this property.
      get => reference;
      set => Set(ref reference, value);
    }

    /// <summary>
    /// Total cost toggle option
    /// </summary>
    public bool IsTotalCost
    {
      get => isTotalCost;
      set => Set(ref isTotalCost, value);
    }

    /// <summary>
    /// Total Cost 2 toggle option
    /// </summary>
    public bool IsTotalCost2
    {
      get => isTotalCost2;
      set => Set(ref isTotalCost2, value);
    }

    /// <summary>
    /// Total Cost 3 toggle option
    /// </summary>
    public bool IsTotalCost3
    {
      get => isTotalCost3;
      set => Set(ref isTotalCost3, value);
    }

    /// <summary>
    ///The references of this overhead --> any or none
    /// </summary>
    public override IReadOnlyList<CostingSheetRow> References => Reference != null ? new List<CostingSheetRow> { Reference }.AsReadOnly() : new List<CostingSheetRow>().AsReadOnly();
  }
}
