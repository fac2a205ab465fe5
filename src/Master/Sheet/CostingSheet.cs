using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System;
using System.Globalization;
using System.Linq;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Resources;

namespace Sap.Plc.DataModel.Master.Sheet
{
    /// <summary>
    /// A <see cref="CostingSheet"/> defines which information of a part <see cref="BillOfMaterials.BomComponent"/>
    /// need to be considered to calculate the product costs of the given part
    /// and in which order such information must be used. A <see cref="CostingSheet"/> can
    /// For example specify the net price of a purchased part,
    /// the portion of material costs of a produced part, or the
    /// overall costs of the part. Based on such base elements, overhead
    /// costs might be added dependent on the cost center assigned to a
    ///  <see cref="BillOfMaterials.BomComponent"/>.
    /// 
    /// It shall be possible to define several <see cref="CostingSheet"/> for a <see cref="ControllingArea"/>.
    /// </summary>
    [Metadata("Costing_Sheet")]
    public class CostingSheet : MasterModelBase<string>
    {
        /// <summary>
        /// Starts empty rather than null, so Key and the key description have a value before Id is
        /// assigned.
        /// </summary>
        string id = string.Empty;
        ControllingArea controllingArea;
        bool isTotalCost2Enabled;
        bool isTotalCost3Enabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="CostingSheet"/> class.
        /// </summary>
        public CostingSheet() : base(default(ModelService))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CostingSheet"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public CostingSheet(string key) : base(key)
        {
        }

        /// <summary>
        /// This refers to the unique identifier of a MasterModelBase.
        /// <para>This <c>Key</c> should maps to any Keys of any inner classes or variables from ABAP</para>
        /// </summary>
        public override string Key
        {
            // Key and Id share one field, so renaming the sheet changes its identity.
            get => Id;
            protected set => Id = value;
        }

        /// <summary>
        /// The identifier of this costing sheet.
        /// </summary>
        [Metadata("COSTING_SHEET_ID")]
        public string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        /// <summary>
        /// The description of this costing sheet.
        /// </summary>
        [Metadata("COSTING_SHEET_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        /// <summary>
        /// Controlling Area
        /// </summary>
        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea
        {
            get => controllingArea;
            set => Set(ref controllingArea, value);
        }

        /// <summary>
        /// Is Total Cost enabled
        /// </summary>
        [Metadata("IS_TOTAL_COST_ENABLED")]
        public bool IsTotalCostEnabled
        {
            // Always reports true. Assignments are accepted and discarded, so total cost cannot be
            // turned off for any sheet.
            get => true;
            set { }
        }

        /// <summary>
        /// Is Total Cost 2 enabled
        /// </summary>
        [Metadata("IS_TOTAL_COST2_ENABLED")]
        public bool IsTotalCost2Enabled
        {
            get => isTotalCost2Enabled;
            set => Set(ref isTotalCost2Enabled, value);
        }

        /// <summary>
        /// Secondary Key Figure Description
        /// </summary>
        [Metadata("TOTAL_COST2_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string TotalCost2Description
        {
            // Reads the same language key as Description, so both properties resolve to the entry
            // for the current UI culture.
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        /// <summary>
        /// Is Total Cost 3 enabled
        /// </summary>
        [Metadata("IS_TOTAL_COST3_ENABLED")]
        public bool IsTotalCost3Enabled
        {
            get => isTotalCost3Enabled;
            set => Set(ref isTotalCost3Enabled, value);
        }

        /// <summary>
        /// Tertiary Key Figure Description
        /// </summary>
        [Metadata("TOTAL_COST3_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string TotalCost3Description
        {
            // Reads the same language key as Description and TotalCost2Description.
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        /// <summary>
        /// The costing sheet rows.
        /// </summary>
        public ObservableCollectionExtension<CostingSheetRow> CostingSheetRows { get; } = new ObservableCollectionExtension<CostingSheetRow>();

        /// <summary>
        /// A flag of whether the costing sheet row has been loaded
        /// </summary>
        public bool AreRowsLoaded { get; set; }

        /// <summary>
        /// Used Internally to get the description of the key.
        /// </summary>
        public override string GetKeyDescription() => $"{Resource.XFLD_SidePanel_DisplayName_CostingSheet} {Id}";
    }
}
