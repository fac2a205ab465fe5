/*
 * Describes a document status identified by the pair of document type and status id, with a
 * description stored per UI culture. The composite Key has no field of its own: it is rebuilt from
 * Type and Id on each read and split back into them on each write.
 */
using System;
using System.Globalization;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
    [Metadata("Document_Status")]
    public class DocumentStatus : IdentifieableMasterModelBase<Tuple<DocumentType, string>>
    {
        private string id = string.Empty;

        private DocumentType type;

        /// <summary>
        /// Primary key of this entity
        /// </summary>
        public override Tuple<DocumentType, string> Key
        {
            // A new tuple is made on every read, so two reads give equal but distinct objects.
            get => Tuple.Create(Type, Id);
            protected set
            {
                // A null key clears both parts instead of failing.
                if (value == null)
                {
                    Type = null;
                    Id = string.Empty;
                }
                else
                {
                    Type = value.Item1;
                    Id = value.Item2;
                }
            }
        }

        /// <summary>
        /// Type of the document status.
        /// </summary>
        [Metadata("DOCUMENT_TYPE")]
        public DocumentType Type
        {
            get => type;
            set => Set(ref type, value);
        }

        /// <summary>
        /// Unique external id of the document status
        /// </summary>
        [Metadata("DOCUMENT_STATUS_ID")]
        public override string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        /// <summary>
        /// Language dependent textual description of document status
        /// </summary>
        [Metadata("DOCUMENT_STATUS_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            // Texts are keyed by the upper-cased UI culture name, so the culture "de-DE" reads and
            // writes the entry "DE-DE".
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        public DocumentStatus()
        {
        }

        public DocumentStatus(Tuple<DocumentType, string> key) : base(key)
        {
        }

        public override string ToString()
        {
            // Falls back to an empty string when Id has been set to null.
            return Id ?? String.Empty;
        }
    }
}
