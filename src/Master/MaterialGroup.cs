/*
 * Material group master-data record keyed by a single string id. Key forwards to Id, and the
 * description is stored as per-language text under the current UI culture name in upper case.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Resources;
    using Sap.Plc.DataModel.Metadata;
    using System.Globalization;

    [Metadata("Material_Group")]
    public class MaterialGroup : IdentifieableMasterModelBase<string>
    {
        #region Fields

        private string id = string.Empty;
        #endregion

        #region Properties

        /// <summary>
        /// Key and Id are one value; the protected setter routes through Id and its Set call.
        /// </summary>
        public override string Key
        {
            get
            {
                return this.Id;
            }

            protected set
            {
                this.Id = value;
            }
        }

        [Metadata("MATERIAL_GROUP_ID")]
        public override string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.Set(ref this.id, value);
            }
        }

        /// <summary>
        /// Reads and writes the text of the current UI culture only, e.g. under "fr-FR" it uses the
        /// "FR-FR" entry.
        /// </summary>
        [Metadata("MATERIAL_GROUP_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            get
            {
                return this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            }

            set
            {
                this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
            }
        }
        #endregion

        #region Constructors

        public MaterialGroup()
        {
        }

        public MaterialGroup(string key) : base(key)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns an empty string rather than null when no id is set.
        /// </summary>
        public override string ToString()
        {
            return this.Id ?? string.Empty;
        }

        public override string GetKeyDescription()
        {
            return Resource.XFLD_SidePanel_DisplayName_MaterialGroup + " " + this.Id;
        }
        #endregion
    }
}
