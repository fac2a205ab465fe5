/*
 * Overhead group record whose key pairs a string id with its plant, plus a per-language
 * description under the current UI culture name in upper case. MaterialPlantRelation reads the
 * Plant of this record to decide which plant the group belongs to.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Resources;
    using Sap.Plc.DataModel.Metadata;
    using System;
    using System.Globalization;

    [Metadata("Overhead_Group")]
    public class OverheadGroup : IdentifieableMasterModelBase<Tuple<string, Plant>>
    {
        #region Fields

        private string id = string.Empty;

        private Plant plant;
        #endregion

        #region Properties

        /// <summary>
        /// The getter returns a fresh tuple of the current id and plant.
        /// </summary>
        public override Tuple<string, Plant> Key
        {
            get
            {
                return Tuple.Create(this.Id, this.Plant);
            }

            protected set
            {
                // Id is set through its Set-based setter, while the plant is written straight to
                // the field and so bypasses the Plant setter's Set call.
                if (value == null)
                {
                    this.Id = null;
                    this.plant = null;
                    return;
                }

                this.Id = value.Item1;
                this.plant = value.Item2;
            }
        }

        [Metadata("OVERHEAD_GROUP_ID")]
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

        [Metadata("PLANT")]
        public Plant Plant
        {
            get
            {
                return this.plant;
            }

            set
            {
                this.Set(ref this.plant, value);
            }
        }

        /// <summary>
        /// Only the current UI culture's text is read or written, e.g. "de-DE" becomes "DE-DE".
        /// </summary>
        [Metadata("OVERHEAD_GROUP_DESCRIPTION", MetadataIsMultiLanguageText = true)]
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

        public OverheadGroup()
        {
        }

        public OverheadGroup(Tuple<string, Plant> key) : base(key)
        {
        }
        #endregion

        #region Methods

        public override string ToString()
        {
            return this.Id ?? string.Empty;
        }

        /// <summary>
        /// When no plant is set, an empty value follows the plant label.
        /// </summary>
        public override string GetKeyDescription()
        {
            return Resource.XFLD_SidePanel_DisplayName_OverheadGroup + " " + this.Id + ", " + Resource.XFLD_SidePanel_DisplayName_Plant + " " + (this.Plant != null ? this.Plant.Id : string.Empty);
        }
        #endregion
    }
}
