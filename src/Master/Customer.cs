using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
	/// <summary>
	/// A customer
	/// </summary>
	[Metadata("Customer")]
	public class Customer : MasterModelBase<string>
	{
		/// <summary>
		/// The key is the customer Id, so Key and Id always hold the same value.
		/// </summary>
		public override string Key
		{
			get { return Id; }
			protected set { Id = value; }
		}

		private string id = string.Empty;

		/// <summary>
		/// The Id of the customer
		/// </summary>
		[Metadata("CUSTOMER_ID", FilterAlias = "customerId")]
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				Set(ref id, value);
			}
		}

		private string customerName;
		/// <summary>
		/// The name of the customer
		/// </summary>
		[Metadata("CUSTOMER_NAME")]
		public string CustomerName
		{
			// Wildcard and temporary placeholder customers show a localized placeholder label
			// instead of a stored name; the stored value is kept untouched.
			get
			{
				if (this.ObjectType == ObjectType.Wildcard)
				{
					return Resource.XFLD_AutoComplete_Wildcard;
				}
				if(this.ObjectType == ObjectType.Temporary)
				{
					return Resource.XFLD_AutoComplete_TemporaryId;
				}
				return this.customerName;
			}
			set
			{
				Set(ref customerName, value);
			}
		}

		private string country;
		/// <summary>
		/// The ISO code of the country
		/// </summary>
		[Metadata("COUNTRY")]
		public string Country
		{
			get => this.country;
			set => Set(ref this.country, value);
		}

		private string postalCode;
		/// <summary>
		/// The postal code of the city
		/// </summary>
		[Metadata("POSTAL_CODE")]
		public string PostalCode
		{
			get => this.postalCode;
			set => Set(ref this.postalCode, value);
		}

		private string region;
		/// <summary>
		/// The region within a country
		/// </summary>
		[Metadata("REGION")]
		public string Region
		{
			get => this.region;
			set => Set(ref this.region, value);
		}

		private string city;
		/// <summary>
		/// The city name
		/// </summary>
		[Metadata("CITY")]
		public string City
		{
			get => this.city;
			set => Set(ref this.city, value);
		}

		private string streetNumberOrPOBox;
		/// <summary>
		/// The street name and number
		/// </summary>
		[Metadata("STREET_NUMBER_OR_PO_BOX")]
		public string StreetNumberOrPOBox
		{
			get => this.streetNumberOrPOBox;
			set => Set(ref this.streetNumberOrPOBox, value);
		}

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Customer() : base((ModelService)null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public Customer(string key)
			: base(key)
		{
		}
		#endregion Constructors

		#region Public Methods
		/// <summary>
		/// see <see cref="object.ToString"/>
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Id ?? string.Empty;
		}

		/// <summary>
		/// Side-panel label followed by the customer Id; a null Id leaves only the label and a
		/// space.
		/// </summary>
		public override string GetKeyDescription()
		{
			return Resource.XFLD_SidePanel_DisplayName_Customer + " " + Id;
		}

		#endregion Public Methods

	}
}
