using Newtonsoft.Json;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System;
using System.Globalization;

namespace Sap.Plc.DataModel.Master
{
	/// <summary>
	/// A document (Master).
	/// </summary>
	[Metadata("Document")]
	public class Document : IdentifieableMasterModelBase<Tuple<DocumentType, string, string, string>>
	{
		/// <summary>
		/// A document is identified by type, Id, version and part together; two records may share
		/// an Id if any other component differs.
		/// </summary>
		public override Tuple<DocumentType, string, string, string> Key
		{
			// A new tuple is built on each read, so key comparisons rely on Tuple value equality
			// of all four components.
			get => Tuple.Create(this.Type, this.Id, this.Version, this.Part);
			protected set
			{
				// A null key clears all four components to null, including Id, which otherwise
				// starts as an empty string.
				if (value == null)
				{
					Type = null;
					Id = null;
					Version = null;
					Part = null;
					return;
				}
				Type = value.Item1;
				Id = value.Item2;
				Version = value.Item3;
				Part = value.Item4;
			}
		}

		/// <summary>
		/// Id starts empty while version, part and type start null, so an unset key mixes empty and
		/// null components.
		/// </summary>
		private string id = string.Empty;

		private DocumentType type;
		private string version;
		private string part;
		private bool isCreatedViaCadIntegration;
		private DocumentStatus documentStatus;
		private DesignOffice designOffice;

		[Metadata("DOCUMENT_TYPE")]
		public DocumentType Type
		{
			get => this.type;
			set => Set(ref this.type, value);
		}

		/// <summary>
		/// The unique Id of the document.
		/// </summary>
		[Metadata("DOCUMENT_ID")]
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
		/// The description of the document
		/// </summary>
		[Metadata("DOCUMENT_DESCRIPTION", MetadataIsMultiLanguageText = true)]
		public string Description
		{
			// Descriptions are stored per UI culture under the upper-cased culture name.
			get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
			set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), @"Description");
		}

		/// <summary>
		/// The version of the document.
		/// </summary>
		[Metadata("DOCUMENT_VERSION")]
		public string Version
		{
			get => this.version;
			set => Set(ref this.version, value);
		}

		/// <summary>
		/// The part of the document.
		/// </summary>
		[Metadata("DOCUMENT_PART")]
		public string Part
		{
			get => this.part;
			set => Set(ref this.part, value);
		}

		/// <summary>
		/// Whether the document was created via CAD integration.
		/// </summary>
		[Metadata("IS_CREATED_VIA_CAD_INTEGRATION")]
		public bool IsCreatedViaCadIntegration
		{
			get => this.isCreatedViaCadIntegration;
			set => Set(ref this.isCreatedViaCadIntegration, value);
		}

		/// <summary>
		/// The status of the document 
		/// </summary>
		[Metadata("DOCUMENT_STATUS")]
		public DocumentStatus DocumentStatus
		{
			get => this.documentStatus;
			set => Set(ref this.documentStatus, value);
		}

		/// <summary>
		/// The design office of the document 
		/// </summary>
		[Metadata("DESIGN_OFFICE")]
		public DesignOffice DesignOffice
		{
			get => this.designOffice;
			set => Set(ref this.designOffice, value);
		}

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Document()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public Document(Tuple<DocumentType, string, string, string> key)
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
			// Shows only the Id; version and part are not included, so different documents can
			// print the same text.
			return Id ?? string.Empty;
		}

		#endregion Public Methods

	}
}
