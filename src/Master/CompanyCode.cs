/*
 * Models a company code keyed by its string id, linking it to a controlling area and a currency,
 * with a description kept under the upper-cased current UI culture name. Id, ControllingArea and
 * Currency all write through the base Set helper with their property names. Key simply forwards to
 * Id in both directions, so the key and the id always agree.
 */
using System;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;
using System.Globalization;

namespace Sap.Plc.DataModel.Master
{
    [Metadata("Company_Code")]
    public class CompanyCode : IdentifieableMasterModelBase<string>
    {
        /// <summary>
        /// Starts empty rather than null, so a new instance has a non-null Id and key until
        /// something assigns null.
        /// </summary>
        private string id = string.Empty;
        private ControllingArea controllingArea;
        private Currency currency;

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override string Key
        {
            get { return this.Id; }
            protected set { this.Id = value; }
        }

        /// <summary>
        /// Unique identifier of a company code.
        /// </summary>
        [Metadata("COMPANY_CODE_ID")]
        public override string Id
        {
            get { return this.id; }
            set { this.Set(ref this.id, value, nameof(Id)); }
        }

        /// <summary>
        /// Description of the company code.
        /// </summary>
        [Metadata("COMPANY_CODE_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            get { return this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(Description)); }
            set { this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(Description)); }
        }

        /// <summary>
        /// Controlling area associated with the company code.
        /// </summary>
        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea
        {
            get { return this.controllingArea; }
            // Unlike ActivityType and Process, no check ties the controlling area to any other
            // property here, so it can be changed without side effects in this class.
            set { this.Set(ref this.controllingArea, value, nameof(ControllingArea)); }
        }

        /// <summary>
        /// Currency of the company code.
        /// </summary>
        [Metadata("COMPANY_CODE_CURRENCY_ID")]
        public Currency Currency
        {
            get { return this.currency; }
            set { this.Set(ref this.currency, value, nameof(Currency)); }
        }

        public CompanyCode() { }

        public CompanyCode(string key) : base(key) { }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override string ToString()
        {
            return this.Id ?? string.Empty;
        }

        public override string GetKeyDescription()
        {
            // Joins the localized label and the id with one space; a null id is interpolated as
            // empty, leaving the label followed by a trailing space.
            return $"{Resource.XFLD_SidePanel_DisplayName_CompanyCode} {this.Id}";
        }
    }
}
