/*
 * Plant master-data record keyed by a single string id, carrying a company code, address fields
 * and a per-language description. The relation records read CompanyCode and then its
 * ControllingArea to decide which controlling area a plant belongs to.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Resources;
    using Sap.Plc.DataModel.Metadata;
    using System.Globalization;

    [Metadata("Plant")]
    public class Plant : IdentifieableMasterModelBase<string>
    {
        #region Fields

        /// <summary>
        /// Starts as an empty string, so ToString and the key description have text before an id is
        /// set.
        /// </summary>
        private string id = string.Empty;

        private CompanyCode companyCode;

        private string country;

        private string postalCode;

        private string region;

        private string city;

        private string streetNumberOrPOBox;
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

        [Metadata("PLANT_ID", FilterAlias = "plantId")]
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
        /// Reads and writes only the current UI culture's text, with the culture name in upper
        /// case.
        /// </summary>
        [Metadata("PLANT_DESCRIPTION", MetadataIsMultiLanguageText = true)]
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

        /// <summary>
        /// Through CompanyCode.ControllingArea, this value can change or clear a controlling area,
        /// plant or account when the plant is assigned to a MaterialAccountRelation.
        /// </summary>
        [Metadata("COMPANY_CODE")]
        public CompanyCode CompanyCode
        {
            get
            {
                return this.companyCode;
            }

            set
            {
                this.Set(ref this.companyCode, value);
            }
        }

        /// <summary>
        /// The address fields are plain strings and can be null; they are not part of the key.
        /// </summary>
        [Metadata("COUNTRY")]
        public string Country
        {
            get
            {
                return this.country;
            }

            set
            {
                this.Set(ref this.country, value);
            }
        }

        [Metadata("POSTAL_CODE")]
        public string PostalCode
        {
            get
            {
                return this.postalCode;
            }

            set
            {
                this.Set(ref this.postalCode, value);
            }
        }

        [Metadata("REGION")]
        public string Region
        {
            get
            {
                return this.region;
            }

            set
            {
                this.Set(ref this.region, value);
            }
        }

        [Metadata("CITY")]
        public string City
        {
            get
            {
                return this.city;
            }

            set
            {
                this.Set(ref this.city, value);
            }
        }

        [Metadata("STREET_NUMBER_OR_PO_BOX")]
        public string StreetNumberOrPOBox
        {
            get
            {
                return this.streetNumberOrPOBox;
            }

            set
            {
                this.Set(ref this.streetNumberOrPOBox, value);
            }
        }
        #endregion

        #region Constructors

        public Plant()
        {
        }

        public Plant(string key)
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
            return this.Id != null ? this.Id : string.Empty;
        }

        public override string GetKeyDescription()
        {
            return Resource.XFLD_SidePanel_DisplayName_Plant + " " + this.Id;
        }
        #endregion
    }
}
