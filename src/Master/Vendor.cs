using System.Linq;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Represents Vendor.
    /// </summary>
    [Metadata("Vendor")]
    public class Vendor : IdentifieableMasterModelBase<string>
    {
        /// <summary>
        /// Starts empty rather than null, so Key and ToString have a value before Id is assigned.
        /// </summary>
        string id = string.Empty;
        string vendorName;
        string country;
        string postalCode;
        string region;
        string city;
        string streetNumberOrPOBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="Vendor"/> class.
        /// </summary>
        public Vendor()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vendor"/> class.
        /// </summary>
        /// <param name="key"></param>
        public Vendor(string key) : base(key)
        {
        }

        /// <summary>
        /// This refers to the unique identifier of a PooledMasterModel.
        /// <para>This <c>Key</c> should maps to any Keys of any inner classes or variables from ABAP</para>
        /// </summary>
        public override string Key
        {
            // Key and Id share one field, so a change to Id also changes the identity used for
            // lookups.
            get => Id;
            protected set => Id = value;
        }

        /// <summary>
        /// The vendor's ID number
        /// </summary>
        [Metadata("VENDOR_ID", FilterAlias = "vendorId")]
        public override string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        /// <summary>
        /// The name of the vendor.
        /// </summary>
        [Metadata("VENDOR_NAME")]
        public string VendorName
        {
            get
            {
                // Temporary and wildcard vendors show a localized placeholder instead of the
                // stored name. Any value assigned to the name is kept but hidden while the object
                // has one of these types.
                if (ObjectType == ObjectType.Temporary)
                {
                    return Resource.XFLD_AutoComplete_TemporaryId;
                }

                if (ObjectType == ObjectType.Wildcard)
                {
                    return Resource.XFLD_AutoComplete_Wildcard;
                }

                // Returns the stored name only for regular vendors, and it may be null.
                return vendorName;
            }
            // The setter always writes the field, even while the getter is returning a
            // placeholder.
            set => Set(ref vendorName, value);
        }

        /// <summary>
        /// The country column of this vendor.
        /// </summary>
        [Metadata("COUNTRY")]
        public string Country
        {
            get => country;
            set => Set(ref country, value);
        }

        /// <summary>
        /// The postal code column of this vendor.
        /// </summary>
        [Metadata("POSTAL_CODE")]
        public string PostalCode
        {
            get => postalCode;
            set => Set(ref postalCode, value);
        }

        /// <summary>
        /// The region column of this vendor.
        /// </summary>
        [Metadata("REGION")]
        public string Region
        {
            get => region;
            set => Set(ref region, value);
        }

        /// <summary>
        /// City column of this vendor
        /// </summary>
        [Metadata("CITY")]
        public string City
        {
            get => city;
            set => Set(ref city, value);
        }

        /// <summary>
        /// Street Number or PO column of this vendor.
        /// </summary>
        [Metadata("STREET_NUMBER_OR_PO_BOX")]
        public string StreetNumberOrPOBox
        {
            get => streetNumberOrPOBox;
            set => Set(ref streetNumberOrPOBox, value);
        }

        /// <summary>
        /// Creates a string representation of this object.
        /// </summary>
        public override string ToString() => Id ?? string.Empty;

        /// <summary>
        /// Used Internally to get the description of the key.
        /// </summary>
        public override string GetKeyDescription() => $"{Resource.XFLD_SidePanel_DisplayName_Vendor} {Id}";
    }
}
