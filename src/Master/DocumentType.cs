using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Object class for documentType.
    /// </summary>
    [Metadata("Document_Type")]
    public class DocumentType : IdentifieableMasterModelBase<string>
    {
        private string id;

        /// <summary>
        /// The key is the document type id itself, so setting either Key or Id changes both.
        /// </summary>
        public override string Key
        {
            get
            {
                return Id;
            }
            protected set
            {
                Id = value;
            }
        }
        [Metadata("DOCUMENT_TYPE_ID")]
        public override string Id
        {
            get
            {
                return id;
            }
            set
            {
                Set(ref id, value, nameof(Id));
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        [Metadata("DOCUMENT_TYPE_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            get
            {
                // Texts are stored per language under the upper-cased UI culture name, so a
                // culture switch changes the text returned without touching the stored entries.
                return GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(Description));
            }
            set
            {
                SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(Description));
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public DocumentType()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentType" /> class.
        /// </summary>
        /// <param name="key">The key of the DocumentType.</param>
        public DocumentType(string key)
            : base(key)
        {
        }

        public override string ToString()
        {
            // Never returns null, so a type with no id yet shows as an empty string.
            return Id ?? string.Empty;
        }
    }
}
