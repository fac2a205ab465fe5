/*
 * Models a currency master record keyed by its code and handled through a pool of instances. Name
 * and Text are language-dependent texts stored under the current UI culture, and DisplayName
 * chooses between Name and Code for display. UpdateFromInstance copies an incoming instance's data
 * onto this object, so references already holding it see the new values.
 */
using Newtonsoft.Json;
using Sap.Plc.DataModel.Metadata;
using System;
using System.Globalization;
using Sap.Plc.Common.Resources;

namespace Sap.Plc.DataModel.Master
{
	/// <summary>
	/// A currency (Master).
	/// </summary>
	[Metadata("Currency")]
	public class Currency : PooledMasterModel<string, Currency>
	{
		#region Properties

		public override string Key
		{
			get { return Code; }
			protected set { Code = value; }
		}

		private string code = string.Empty;
		/// <summary>
		/// The code of the currency.
		/// </summary>
		[Metadata("CURRENCY_ID")]
		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				Set(ref code, value);
			}
		}
		 
		/// <summary>
		/// The name of the currency (Symbol)
		/// </summary>
		[Metadata("CURRENCY_CODE", MetadataIsMultiLanguageText = true)]
		public string Name
		{
			get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), @"Name");
			set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), @"Name");
		}

		/// <summary>
		/// The text for the Currency.
		/// </summary>
		[Metadata("CURRENCY_DESCRIPTION", MetadataIsMultiLanguageText = true)]
		public string Text
		{
			get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), @"Text");
			set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), @"Text");
		}

		public string DisplayName
		{
			get
			{
				// A null, empty or whitespace-only Name falls back to the code, so a currency with
				// no symbol text shows as its code, such as EUR.
				if (!string.IsNullOrWhiteSpace(Name))
				{
					return Name;
				}
				return this.Code;
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Currency()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public Currency(string key)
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
			return Code ?? string.Empty;
		}

		public override string GetKeyDescription()
		{
			return Resource.XFLD_SidePanel_DisplayName_Currency + " " + Code;
		}

		protected override void UpdateFromInstance(Currency instance)
		{
			// The base copy runs first, and then the two texts are written for the current culture
			// only.
			base.UpdateFromInstance(instance);
			this.Text = instance.Text;
			this.Name = instance.Name;

			// The four properties below are read from and written to the entry under this same
			// culture key, so both instances need an entry for it. Texts in other languages are
			// not touched by these lines.
			string cultureKey = CultureInfo.CurrentUICulture.Name.ToUpper();
			this.Texts[cultureKey].LastModifiedOn = instance.Texts[cultureKey].LastModifiedOn;
			this.Texts[cultureKey].LastModifiedByUserId = instance.Texts[cultureKey].LastModifiedByUserId;
			this.Texts[cultureKey].ValidFrom = instance.Texts[cultureKey].ValidFrom;
			this.Texts[cultureKey].ValidTo = instance.Texts[cultureKey].ValidTo;
		}
		#endregion Public Methods
	}
}
