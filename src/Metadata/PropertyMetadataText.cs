using System;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Class that holds the data of a <see cref="Material_Texts"/> row (and their cached translations).
    /// </summary>
    public class PropertyMetadataText : ObservableObject, ICloneable
    {
        private string language;
        private string displayName;
        private string displayDescription;

        /// <summary>
        /// Gets or sets the Language for item meta data text entries.
        /// </summary>
        public string Language
        {
            // Language, DisplayName and DisplayDescription raise change notifications; the audit
            // fields below do not.
            get => this.language;
            set => this.Set(ref this.language, value);
        }

        /// <summary>
        /// Gets or sets the display name for item meta data text entries.
        /// </summary>
        public string DisplayName
        {
            get => this.displayName;
            set => this.Set(ref this.displayName, value);
        }

        /// <summary>
        /// Gets or sets the display description for item meta data text entries.
        /// </summary>
        public string DisplayDescription
        {
            get => this.displayDescription;
            set => this.Set(ref this.displayDescription, value);
        }

        /// <summary>
        /// Gets or sets the translation creation date time.
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the translation creation user.
        /// </summary>
        public string CreatedByUser { get; set; }

        /// <summary>
        /// Gets or sets the last change date time.
        /// </summary>
        public DateTime? LastModifiedOn { get; set; }

        /// <summary>
        /// Gets or sets the last change user.
        /// </summary>
        public string LastModifiedByUser { get; set; }

        public object Clone()
        {
            // Shallow copy; all fields are strings or dates, so the copy is independent of the
            // original.
            return this.MemberwiseClone();
        }
    }
}
