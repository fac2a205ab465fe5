using System;
using System.Collections.Generic;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System.Globalization;

namespace Sap.Plc.DataModel.Master.Sheet
{
  /// <summary>
  /// This is the base class for all entities of a costing sheet
  /// which defines which information of a part <see cref="BillOfMaterials.BomComponent"/>
  /// need to be considered to calculate the product costs of the given part.
  /// </summary>
  [Metadata("Costing_Sheet_Row")]
  public abstract class CostingSheetRow : MasterModelBase<Tuple<string, CostingSheet>>
  {
    string id;
    CostingSheetRowType type;
    CostingSheet costingSheet;

    /// <summary>
    /// Initializes a new instance of the <see cref="CostingSheetRow"/> class.
    /// </summary>
    protected CostingSheetRow() : base(default(ModelService))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CostingSheetRow"/> class.
    /// </summary>
    /// <param name="key"></param>
    protected CostingSheetRow(Tuple<string, CostingSheet> key) : base(key)
    {
    }

    /// <summary>
    /// Gets the references. When updating the economic parameters, children also
    /// get updated based on the hierarchy.
    /// </summary>
    public abstract IReadOnlyList<CostingSheetRow> References { get; }

    /// <summary>
    /// This refers to the unique identifier of a MasterModelBase.
    /// <para>This <c>Key</c> should maps to any Keys of any inner classes or variables from ABAP</para>
    /// </summary>
    public override Tuple<string, CostingSheet> Key
    {
      // The key pairs the row Id with its owning sheet, so the same row Id on two sheets gives two
      // distinct rows.
      get => Tuple.Create(Id, costingSheet);
      protected set
      {
        // Goes through the property setters, so setting the key raises change notifications. A
        // null key throws here, because Item1 is read from null.
        Id = value.Item1;
        CostingSheet = value.Item2;
      }
    }

    /// <summary>
    /// The identifier of this costing sheet row.
    /// </summary>
    [Metadata("COSTING_SHEET_ROW_ID")]
    public string Id
    {
      get => id;
      set => Set(ref id, value);
    }

    /// <summary>
    /// The variant of this costing sheet row.
    /// </summary>
    [Metadata("COSTING_SHEET_ROW_TYPE")]
    public CostingSheetRowType Type
    {
      get => type;
      set => Set(ref type, value);
    }

    /// <summary>
    /// The costing sheet this row belongs to.
    /// </summary>
    [Metadata("COSTING_SHEET_ROW_COSTING_SHEET")]
    public CostingSheet CostingSheet
    {
      // CostingSheet is part of Key, so moving a row to another sheet changes its identity.
      get => costingSheet;
      set => Set(ref costingSheet, value);
    }

    /// <summary>
    /// The description of this costing sheet row.
    /// </summary>
    [Metadata("COSTING_SHEET_ROW_DESCRIPTION", MetadataIsMultiLanguageText = true)]
    public string Description
    {
      // Stored per language under the upper-cased current UI culture name.
      get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
      set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
    }
  }
}
