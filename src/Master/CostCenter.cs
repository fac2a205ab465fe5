/*
 * Models a cost center master record identified by its Id together with its controlling area. The
 * Key property packs and unpacks those two properties, so the key and the fields agree. The
 * description is kept per UI language through GetText and SetText, and GetKeyDescription builds a
 * labelled display string from both key parts.
 */
using Sap.Plc.DataModel.Metadata;
using System;
using System.Globalization;
using Sap.Plc.Common.Resources;

namespace Sap.Plc.DataModel.Master
{
	[Metadata("Cost_Center")]
	public class CostCenter : IdentifieableMasterModelBase<Tuple<string, ControllingArea>>
	{
		public override Tuple<string, ControllingArea> Key
		{
			get => Tuple.Create(this.Id, this.ControllingArea);
			protected set
			{
				// Unlike Account, a null key is ignored here, so the current Id and controlling
				// area stay as they were.
				if (value == null) return;
				Id = value.Item1;
				ControllingArea = value.Item2;
			}
		}

		private string id = string.Empty;
		[Metadata("COST_CENTER_ID", FilterAlias = "costCenterId")]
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
		/// The description of the cost center
		/// </summary>
		[Metadata("COST_CENTER_DESCRIPTION", MetadataIsMultiLanguageText = true)]
		public string Description
		{
			get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
			set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
		}

		private ControllingArea controllingArea;
		/// <summary>
		/// The controlling area of the cost center.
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
		public CostCenter()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public CostCenter(Tuple<string, ControllingArea> key) : base(key)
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
			// With Id 4711 and controlling area 1000 this yields the cost center label, 4711, a
			// comma, then the controlling area label and 1000. Without an area, the text ends
			// after the area label and a space.
			return Resource.XFLD_SidePanel_DisplayName_CostCenter + " " + Id + ", " + Resource.XFLD_SidePanel_DisplayName_ControllingArea + " " + (this.ControllingArea != null? this.ControllingArea.Id: string.Empty);

		}
		
		#endregion Public Methods
	}
}
