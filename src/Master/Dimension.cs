/*
 * Master data entity keyed by one string, where the base Key reads and writes Id, so setting
 * either sets both. The description is a multi-language text that is read and written under the
 * current UI culture.
 */
using Sap.Plc.DataModel.Metadata;
using System.Globalization;

namespace Sap.Plc.DataModel.Master
{
	[Metadata("Dimension")]
	public class Dimension : MasterModelBase<string>
	{
		#region member

		private string id = string.Empty;

		#endregion member

		#region property

		public override string Key
		{
			get => this.Id;

			protected set => this.Id = value;
		}

		[Metadata("DIMENSION_ID")]
		public string Id
		{
			get => this.id;

			set => Set(ref this.id, value);
		}

		[Metadata("DIMENSION_DESCRIPTION", MetadataIsMultiLanguageText = true)]
		public string Description
		{
			// The language key is the culture name in upper case, so a culture of en-US reads and
			// writes the EN-US text.
			get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());

			set => this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
		}

		#endregion property

		#region constructors

		public Dimension() : base()
		{
		}

		public Dimension(string key) : base(key)
		{
		}

		#endregion constructors

		#region method

		public override string ToString()
		{
			// A null Id is shown as an empty string.
			if (this.Id != null)
			{
				return this.Id;
			}

			return string.Empty;
		}

		#endregion method
	}
}
