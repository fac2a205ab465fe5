using System;
using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System.Collections.Generic;
using Sap.Plc.Common.Resources;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Master.Sheet
{
    /// <summary>
    /// This entity describes the base elements of an costing sheet
    /// <see cref="CostingSheetRow"/> of an <see cref="CostingSheet"/>
    /// which defines which information of a part need to be considered
    /// to calculate the product costs of the given part. A base element could for
    /// example be the net price of a purchased part, the portion of material
    /// costs of a produced part or the overall costs of the part.
    /// All <see cref="CostingSheetRow"/> of type <see cref="CostingSheetRow"/>
    /// shall semantically correspond to the <see cref="AccountGroup"/> with the same id.
    /// Overhead costs might be added to base elements coming from <see cref="Overhead"/>.
    /// </summary>
    public class Base : CostingSheetRow
    {
        /// <summary>
        /// BaseId is held only in memory; it carries no Metadata attribute, unlike the row fields
        /// in the base class.
        /// </summary>
        string baseId;
        CustomItemCategory itemCategory;
        AccountGroup accountGroup;
        /// <summary>
        /// A new base defaults to the Total cost portion and to not caring about subitems.
        /// </summary>
        CostPortion costPortion = CostPortion.Total;
        SubitemState subitemState = SubitemState.DontCare;

        /// <summary>
        /// Initializes a new instance of the <see cref="Base"/> class.
        /// </summary>
        /// <param name="key"></param>
        public Base(Tuple<string, CostingSheet> key) : base(key) => Type = CostingSheetRowType.BaseAccountGroup;

        /// <summary>
        /// The Base ID assigned to the base.
        /// </summary>
        public string BaseId
        {
            get => baseId;
            set => Set(ref baseId, value);
        }

        /// <summary>
        /// The ID of the custom item category assigned to this base.
        /// </summary>
        public CustomItemCategory ItemCategory
        {
            get => itemCategory;
            set => Set(ref itemCategory, value);
        }

        /// <summary>
        /// A <see cref="AccountGroup"/> which semantically corresponds to this base.
        /// </summary>
        public AccountGroup AccountGroup
        {
            get => accountGroup;
            set => Set(ref accountGroup, value);
        }

        /// <summary>
        /// The <see cref="CostPortion"/> to use for this base.
        /// </summary>
        public CostPortion CostPortion
        {
            get => costPortion;
            set => Set(ref costPortion, value);
        }

        /// <summary>
        /// The <see cref="SubitemState"/> to use for this base.
        /// </summary>
        public SubitemState SubitemState
        {
            get => subitemState;
            set => Set(ref subitemState, value);
        }

        /// <summary>
        /// The references of this base --> none
        /// </summary>
        public override IReadOnlyList<CostingSheetRow> References => new List<CostingSheetRow>().AsReadOnly();
    }
}
