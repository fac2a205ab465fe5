using Sap.Plc.DataModel.Metadata;
using System;
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
	/// <summary>
	/// Maps the controlling area master table; its key is the plain Id string, so Key and Id always
	/// read and write the same value.
	/// </summary>
	[Metadata("Controlling_Area")]
	public class ControllingArea : MasterModelBase<string>
	{
		private string id = string.Empty;
		private Currency currency;
		public override string Key
		{
			get { return Id; }
			protected set { Id = value; }
		}

		/// <summary>
		/// The unique Id of the controlling area.
		/// </summary>
		[Metadata("CONTROLLING_AREA_ID", FilterAlias = "controllingAreaId")]
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				Set(ref id, value);
			}
		}

		/// <summary>
		/// The description of the controlling area
		/// </summary>
		[Metadata("CONTROLLING_AREA_DESCRIPTION", MetadataIsMultiLanguageText = true)]
		public string Description
		{
			// Texts are stored per UI culture, keyed by the upper-cased culture name, so switching
			// CurrentUICulture changes which description is read and written.
			get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
			set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
		}

		/// <summary>
		/// The currency of the controlling area
		/// </summary>
		[Metadata("CONTROLLING_AREA_CURRENCY_ID")]
		public Currency Currency
		{
			get => currency;
			set => Set(ref currency, value);
		}

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ControllingArea() : base((ModelService)null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public ControllingArea(string key)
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
		/// Side-panel label followed by the Id; a null Id yields just the label and a trailing
		/// space.
		/// </summary>
		public override string GetKeyDescription()
		{
			return Resource.XFLD_SidePanel_DisplayName_ControllingArea + " " + Id;
		}
		
		#endregion Public Methods
	}
}
