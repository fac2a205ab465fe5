using System;
using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// A work center is the location, where the production takes place
    /// Additional informations are a <see cref="WorkCenterCategories"/> the <see cref="WorkCenter"/> can be assigned to
    /// Additional is one <see cref="Plant"/> and <see cref="CostCenter"/> are assigned
    /// Furthermore you can define a <see cref="ControllingArea"/> and a responsible person for the work center
    /// </summary>
    [Metadata("Work_Center")]
    public class WorkCenter : IdentifieableMasterModelBase<Tuple<string, Plant>>
    {
        /// <summary>
        /// Starts empty rather than null, so ToString and GetDescription have a value before Id is
        /// assigned.
        /// </summary>
        string id = string.Empty;
        Plant plant;
        CostCenter costCenter;
        ControllingArea controllingArea;
        /// <summary>
        /// A new work center defaults to the Machine category. The property stays nullable so a
        /// record can have no category.
        /// </summary>
        WorkCenterCategories? category = WorkCenterCategories.Machine;
        string responsible;
        readonly IObservableCollectionExtension<WorkCenterProcess> processes = new ObservableCollectionExtension<WorkCenterProcess>();
        readonly IObservableCollectionExtension<WorkCenterActivity> activities = new ObservableCollectionExtension<WorkCenterActivity>();
        decimal? efficiency;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkCenter"/> class.
        /// </summary>
        public WorkCenter() => AnyProcess = AnyProcess ?? new Process { Id = "*", ObjectType = ObjectType.Wildcard };

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkCenter"/> class.
        /// </summary>
        /// <param name="key"></param>
        public WorkCenter(Tuple<string, Plant> key)
            : base(key)
        {
        }

        /// <summary>
        /// This refers to the unique identifier of a PooledMasterModel.
        /// <para>This <c>Key</c> should maps to any Keys of any inner classes or variables from ABAP</para>
        /// </summary>
        public override Tuple<string, Plant> Key
        {
            // The key is the pair of Id and Plant, so the same Id at two plants gives two distinct
            // work centers. A new tuple is built on every read.
            get => Tuple.Create(id, plant);
            protected set
            {
                // Writes the fields directly, so setting the key raises no change notification. A
                // null key clears both Id and Plant.
                id = value?.Item1;
                plant = value?.Item2;
            }
        }

        /// <summary>
        /// Work Center ID
        /// </summary>
        [Metadata("WORK_CENTER_ID")]
        public override string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        /// <summary>
        /// Work Center description
        /// </summary>
        [Metadata("WORK_CENTER_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            // Stored per language under the upper-cased current UI culture name.
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        /// <summary>
        /// Work Center category
        /// </summary>
        [Metadata("WORK_CENTER_CATEGORY")]
        public WorkCenterCategories? Category
        {
            get => category;
            set => Set(ref category, value);
        }

        /// <summary>
        /// Work Centers <c>Plant</c> assignment
        /// </summary>
        [Metadata("PLANT")]
        public Plant Plant
        {
            // Plant is part of Key, so reassigning it changes the work center's identity.
            get => plant;
            set => Set(ref plant, value);
        }

        /// <summary>
        /// Cost Center of the Work Center
        /// </summary>
        [Metadata("COST_CENTER")]
        public CostCenter CostCenter
        {
            get => costCenter;
            set => Set(ref costCenter, value);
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
        /// Responsible person of the Work Center
        /// </summary>
        [Metadata("WORK_CENTER_RESPONSIBLE")]
        public string Responsible
        {
            get => responsible;
            set => Set(ref responsible, value);
        }

        /// <summary>
        /// Efficiency of the Work Center
        /// </summary>
        [Metadata("EFFICIENCY")]
        public decimal? Efficiency
        {
            get => efficiency;
            set => Set(ref efficiency, value);
        }

        /// <summary>
        /// Gets the processes.
        /// </summary>
        /// <value>
        /// The processes.
        /// </value>
        public IObservableCollectionExtension<WorkCenterProcess> Processes => processes;

        /// <summary>
        /// Gets the activities.
        /// </summary>
        /// <value>
        /// The activities.
        /// </value>
        public IObservableCollectionExtension<WorkCenterActivity> Activities => activities;

        /// <summary>
        /// A wildcard entry for a work center record that could be output by a process with any id.
        /// </summary>
        public Process AnyProcess { get; set; }

        /// <summary>
        /// Creates a string representation of this object.
        /// </summary>
        public override string ToString() => plant != null ? $"{Id}, {this.Plant.Id}" : Id;

        /// <summary>
        /// Gets a string description of only this instance.
        /// </summary>
        public override string GetDescription() => string.IsNullOrWhiteSpace(Id) && string.IsNullOrWhiteSpace(Description) ? Resource.XBUT_Breadcrumb_NewItem : Id;

        /// <summary>
        /// Used Internally to get the description of the key.
        /// </summary>
        public override string GetKeyDescription() => $"{Resource.XFLD_SidePanel_DisplayName_WorkCenter} {Id}";
    }
}
