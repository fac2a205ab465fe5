/*
 * Models an account master record identified by the pair of account Id and controlling area. Key,
 * Id and ControllingArea are views of the same state. Reading Key packs the two properties into a
 * new tuple, and writing Key unpacks them, so a change made through either route shows in the
 * other. The description is stored per language, and GetKeyDescription turns both key parts into a
 * labelled string for display.
 */
using Sap.Plc.DataModel.Metadata;
using System;
using System.Globalization;
using Sap.Plc.Common.Resources;

namespace Sap.Plc.DataModel.Master
{
	[Metadata("Account")]
	public class Account : IdentifieableMasterModelBase<Tuple<string, ControllingArea>>
	{
		public override Tuple<string, ControllingArea> Key
		{
			get => Tuple.Create(Id, ControllingArea);
			protected set
			{
				// A null key resets the record to an empty Id and no controlling area instead of
				// throwing.
				if (value == null)
				{
					Id = string.Empty;
					ControllingArea = null;
					return;
				}
				Id = value.Item1;
				ControllingArea = value.Item2;
			}
		}

		private string id = string.Empty;
		[Metadata("ACCOUNT_ID")]
		public override string Id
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

		/// <summary>
		/// The description of the account
		/// </summary>
		[Metadata("ACCOUNT_DESCRIPTION", MetadataIsMultiLanguageText = true)]
		public string Description
		{
			// Texts are looked up by the uppercased UI culture name, so under the culture de-DE
			// the lookup key is DE-DE.
			get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
			set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
		}

		private ControllingArea controllingArea;
		/// <summary>
		/// The controlling area of the account.
		/// </summary>
		[Metadata("CONTROLLING_AREA")]
		public ControllingArea ControllingArea
		{
			get => this.controllingArea;
			set => Set(ref this.controllingArea, value);
		}

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Account()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public Account(Tuple<string, ControllingArea> key) : base(key)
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

		public override string GetKeyDescription()
		{
			return Resource.XFLD_SidePanel_DisplayName_Account + " " + Id + ", " + Resource.XFLD_SidePanel_DisplayName_ControllingArea + " " + (this.ControllingArea != null ? this.ControllingArea.Id : string.Empty);
		}

		#endregion Public Methods

	}
}
