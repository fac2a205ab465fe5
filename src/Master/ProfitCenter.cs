/*
 * Profit center record whose key pairs a string id with its controlling area, plus a per-language
 * description under the current UI culture name in upper case.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Resources;
    using Sap.Plc.DataModel.Metadata;
    using System;
    using System.Globalization;

    [Metadata("Profit_Center")]
    public class ProfitCenter : IdentifieableMasterModelBase<Tuple<string, ControllingArea>>
    {
        #region Fields
        private string id = string.Empty;

        private ControllingArea controllingArea;
        #endregion

        #region Properties

        /// <summary>
        /// The getter reads the controllingArea field directly and returns a fresh tuple.
        /// </summary>
        public override Tuple<string, ControllingArea> Key
        {
            get
            {
                return Tuple.Create(this.Id, this.controllingArea);
            }

            protected set
            {
                // A null key clears both parts. Id goes through its Set-based setter, while the
                // controlling area is written to the field and bypasses the ControllingArea
                // setter.
                if (value == null)
                {
                    this.Id = null;
                    this.controllingArea = null;
                }
                else
                {
                    this.Id = value.Item1;
                    this.controllingArea = value.Item2;
                }
            }
        }

        [Metadata("PROFIT_CENTER_ID")]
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
        /// Only the current UI culture's text is read or written, e.g. "en-GB" becomes "EN-GB".
        /// </summary>
        [Metadata("PROFIT_CENTER_DESCRIPTION", MetadataIsMultiLanguageText = true)]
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

        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea
        {
            get
            {
                return this.controllingArea;
            }

            set
            {
                this.Set(ref this.controllingArea, value);
            }
        }
        #endregion

        #region Constructors

        public ProfitCenter()
        {
        }

        public ProfitCenter(Tuple<string, ControllingArea> key)
        : base(key)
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
            // When no controlling area is set, an empty value follows its label.
            return Resource.XFLD_SidePanel_DisplayName_ProfitCenter + " " + this.Id + ", " + Resource.XFLD_SidePanel_DisplayName_ControllingArea + " " + (this.ControllingArea != null ? this.ControllingArea.Id : string.Empty);
        }
        #endregion
    }
}
