using System.Linq;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Master.Split
{
    /// <summary>
    /// A <see cref="ComponentSplit"/> summarizes a set of <see cref="AccountGroup"/> entries
    /// within a <see cref="ControllingArea"/>.
    /// </summary>
    [Metadata("Component_Split")]
    public class ComponentSplit : MasterModelBase<string>
    {
        /// <summary>
        /// Starts empty rather than null, so Key and the key description have a value before Id is
        /// assigned.
        /// </summary>
        string id = string.Empty;
        /// <summary>
        /// The collection is created once and exposed only through its interface, so callers edit
        /// the groups in place and cannot replace the collection.
        /// </summary>
        readonly ObservableCollectionExtension<AccountGroup> accountGroups = new ObservableCollectionExtension<AccountGroup>();
        ControllingArea controllingArea;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSplit"/> class.
        /// </summary>
        public ComponentSplit() : base(default(ModelService))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSplit"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public ComponentSplit(string key) : base(key)
        {
        }

        /// <summary>
        /// This refers to the unique identifier of a MasterModelBase.
        /// <para>This <c>Key</c> should maps to any Keys of any inner classes or variables from ABAP</para>
        /// </summary>
        public override string Key
        {
            // Key and Id share one field, so renaming the split changes its identity.
            get => Id;
            protected set => Id = value;
        }

        /// <summary>
        /// The identifier of this component split.
        /// </summary>
        [Metadata("COMPONENT_SPLIT_ID")]
        public string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        /// <summary>
        /// The description of this component split.
        /// </summary>
        [Metadata("COMPONENT_SPLIT_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            // Stored per language under the upper-cased current UI culture name.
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
        /// Gets the account groups.
        /// </summary>
        public IObservableCollectionExtension<AccountGroup> AccountGroups => accountGroups;

        /// <summary>
        /// Used Internally to get the description of the key.
        /// </summary>
        public override string GetKeyDescription() => $"{Resource.XFLD_SidePanel_DisplayName_ComponentSplit} {Id}";
    }
}
