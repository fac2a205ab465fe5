using System;
using System.Globalization;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Design office master data keyed by its string Id.
    /// </summary>
    [Metadata("Design_Office")]
    public class DesignOffice : IdentifieableMasterModelBase<string>
    {
        private string id = string.Empty;

        /// <summary>
        /// Primary key of this entity
        /// </summary>
        public override string Key
        {
            // Key and Id share one backing field, so either assignment changes both.
            get => Id;
            protected set => Id = value;
        }

        /// <summary>
        /// Unique external id of the design office
        /// </summary>
        [Metadata("DESIGN_OFFICE_ID")]
        public override string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        /// <summary>
        /// Language dependent textual description of design office
        /// </summary>
        [Metadata("DESIGN_OFFICE_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            // The description is stored per upper-cased UI culture name. A culture change reads a
            // different entry.
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        public DesignOffice()
        {
        }

        public DesignOffice(string key) : base(key)
        {
        }

        public override string ToString()
        {
            return Id ?? String.Empty;
        }
    }
}
