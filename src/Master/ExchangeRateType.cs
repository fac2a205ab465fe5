/*
 * Models an exchange rate type keyed by its string Id, with a culture-dependent description and
 * creation and change stamps. GetDescription and GetKeyDescription produce display text and fall
 * back to resource labels when the Id is blank. UpdateFromInstance first lets the base class copy
 * its part from another instance, then copies change data onto this one. It touches only the text
 * entry of the current UI culture.
 */
using System;
using System.Globalization;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
    [Metadata("Exchange_Rate_Type")]
    public class ExchangeRateType : PooledMasterModel<string, ExchangeRateType>, ISimpleDropDown
    {
        private string id = string.Empty;

        private DateTime? createdOn;

        private string createdByUser;

        private DateTime? lastModifiedOn;

        private string lastModifiedBy;

        /// <summary>
        /// Public constant for a predefined type id; nothing in this class compares against it.
        /// </summary>
        public const string Standard = "STANDARD";

        /// <summary>
        /// Primary key of this entity
        /// </summary>
        public override string Key
        {
            get => Id;
            // Key and Id are the same value, so setting either one changes both.
            protected set => Id = value;
        }

        /// <summary>
        /// Unique external id of the exchange rate type
        /// </summary>
        [Metadata("EXCHANGE_RATE_TYPE_ID")]
        public string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        /// <summary>
        /// Language dependent textual description of exchange rate type
        /// </summary>
        [Metadata("EXCHANGE_RATE_TYPE_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Description
        {
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        /// <summary>
        /// Timestamp of creation.
        /// </summary>
        [Metadata("CREATED_ON")]
        public DateTime? CreatedOn
        {
            get => createdOn;
            set => Set(ref createdOn, value);
        }

        /// <summary>
        /// Name of creator.
        /// </summary>
        [Metadata("CREATED_BY")]
        public string CreatedByUser
        {
            get => createdByUser;
            set => Set(ref createdByUser, value);
        }

        /// <summary>
        /// Timestamp of latst change (including creation).
        /// </summary>
        [Metadata("LAST_MODIFIED_ON")]
        public DateTime? LastModifiedOn
        {
            get => lastModifiedOn;
            set => Set(ref lastModifiedOn, value);
        }

        /// <summary>
        /// Name of latest changer.
        /// </summary>
        [Metadata("LAST_MODIFIED_BY")]
        public string LastModifiedBy
        {
            get => lastModifiedBy;
            set => Set(ref lastModifiedBy, value);
        }

        public ExchangeRateType()
        {
        }

        public ExchangeRateType(string key) : base(key)
        {
        }

        public override string ToString()
        {
            return Id ?? String.Empty;
        }

        public override string GetDescription()
        {
            // A null, empty or whitespace Id gives the resource label for a new item; otherwise
            // the Id itself is returned.
            return string.IsNullOrWhiteSpace(Id) ? Resource.XBUT_Breadcrumb_NewItem : Id;
        }

        public override string GetKeyDescription()
        {
            // With Id "X" this gives the side panel label, a space and "X"; a blank Id gives the
            // label alone.
            return !string.IsNullOrWhiteSpace(Id) ? $"{Resource.XFLD_SidePanel_DisplayName_ExchangeRateType} {Id}" : Resource.XFLD_SidePanel_DisplayName_ExchangeRateType;
        }

        protected override void UpdateFromInstance(ExchangeRateType instance)
        {
            // The base update runs first, so the values set below override whatever it assigns to
            // the same members.
            base.UpdateFromInstance(instance);

            LastModifiedOn = instance.LastModifiedOn;
            LastModifiedBy = instance.LastModifiedBy;
            Description = instance.Description;
            // Only the current UI culture's text entry receives the source's change and validity
            // data, and entries for other cultures are left as they were. Description was assigned
            // just above through SetText under this same culture key.
            var culture = CultureInfo.CurrentUICulture.Name.ToUpper();
            Texts[culture].LastModifiedOn = instance.Texts[culture].LastModifiedOn;
            Texts[culture].LastModifiedByUserId = instance.Texts[culture].LastModifiedByUserId;
            Texts[culture].ValidFrom = instance.Texts[culture].ValidFrom;
            Texts[culture].ValidTo = instance.Texts[culture].ValidTo;
        }
    }
}
