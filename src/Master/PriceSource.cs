/*
 * Models a price source as a pooled master record keyed by Id and source type, with a confidence
 * level and an integer determination sequence that sets its sort order. As in the strategy model,
 * two static lists split the pool into Material and Activity sources; they are filled when the
 * type is first used and re-synced on each pool PropertyChanged. Descriptions are kept per UI
 * culture, and UpdateFromInstance copies values and the current culture's text metadata from
 * another instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.Utilities.Extensions;
using Resource = Sap.Plc.Common.Resources.Resource;

namespace Sap.Plc.DataModel.Master
{
    [Metadata("Price_Source" )]
    public class PriceSource : PooledMasterModel<Tuple<string, SourceType>, PriceSource>
    {
        [Metadata("PRICE_SOURCE_ID", FilterAlias = "priceSourceId")]
        public string Id
        {
            get { return this.id; }
            set { this.Set(ref this.id, value); }
        }

        [Metadata("PRICE_SOURCE_DESCRIPTION", 
            MetadataIsMultiLanguageText = true, FilterAlias = "PRICE_SOURCE_DESCRIPTION")]
        public string Description
        {
            // Keyed by the upper-cased UI culture name, as in the strategy model; texts stored
            // under other cultures are untouched.
            get { return this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper()); }
            set { this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper()); }
        }

        [Metadata("CONFIDENCE_LEVEL_ID", FilterAlias = "confidenceLevelId")]
        public ConfidenceLevel ConfidenceLevel
        {
            get { return this.confidenceLevel; }
            set { this.Set(ref this.confidenceLevel, value); }
        }

        /// <summary>
        /// Position of the source within a strategy; CompareTo orders sources by this number alone.
        /// </summary>
        [Metadata("DETERMINATION_SEQUENCE")]
        public int DeterminationSequence
        {
            get { return this.determinationSequence; }
            set { this.Set(ref this.determinationSequence, value); }
        }

        [Metadata("PRICE_SOURCE_TYPE_ID" )]
        public SourceType PriceSourceType
        {
            get { return this.priceSourceType; }
            set { this.Set(ref this.priceSourceType, value); }
        }

        [Metadata("CREATED_ON", FilterAlias = "createdOn")]
        public DateTime? CreatedOn
        {
            get { return this.createdOn; }
            set { this.Set(ref this.createdOn, value); }
        }

        [Metadata("CREATED_BY", FilterAlias = "createdBy")]
        public string CreatedByUser
        {
            get { return this.createdByUser; }
            set { this.Set(ref this.createdByUser, value); }
        }

        [Metadata("LAST_MODIFIED_ON", FilterAlias = "lastModifiedOn")]
        public DateTime? LastModifiedOn
        {
            get { return this.lastModifiedOn; }
            set { this.Set(ref this.lastModifiedOn, value); }
        }

        [Metadata("LAST_MODIFIED_BY", FilterAlias = "lastModifiedBy")]
        public string LastModifiedBy
        {
            get { return this.lastModifiedBy; }
            set { this.Set(ref this.lastModifiedBy, value); }
        }
       
        public override Tuple<string, SourceType> Key
        {
            get { return Tuple.Create(this.Id, this.priceSourceType); }

            protected set
            {
                // A null key resets to an empty Id and the default source type.
                if (value == null)
                {
                    this.Id = string.Empty; 
                    this.PriceSourceType = default(SourceType);
                }
                else
                {
                    this.Id = value.Item1;
                    this.PriceSourceType = value.Item2;
                }
            }
        }

        /// <summary>
        /// Views of the pool split by source type, holding the pooled instances themselves.
        /// </summary>
        public static ObservableCollection<PriceSource> MaterialPriceSourcesObjectPool { get; }

        public static ObservableCollection<PriceSource> ActivityPriceSourcesObjectPool { get; }

        public PriceSource()
        {
            // New sources start with a Medium confidence level.
            this.ConfidenceLevel = ConfidenceLevel.Medium;
        }

        static PriceSource()
        {
            // Built from the pool when the type is first used, sorted by Id; entries added later
            // by the handler are appended unsorted.
            MaterialPriceSourcesObjectPool = new ObservableCollection<PriceSource>(
                ObjectPool.Values.Where(priceSource => priceSource.PriceSourceType == SourceType.Material).OrderBy(v => v.Id));
            ActivityPriceSourcesObjectPool = new ObservableCollection<PriceSource>(
                ObjectPool.Values.Where(priceSource => priceSource.PriceSourceType == SourceType.Activity).OrderBy(v => v.Id));

            ObjectPool.PropertyChanged += ObjectPoolOnPropertyChanged;
        }

        /// <summary>
        /// Re-syncs both typed lists: missing entries are added, entries gone from the pool are
        /// removed.
        /// </summary>
        private static void ObjectPoolOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MaterialPriceSourcesObjectPool.AddRange(ObjectPool.Values.Where(priceSource => priceSource.PriceSourceType == SourceType.Material && !MaterialPriceSourcesObjectPool.Contains(priceSource)));
            ActivityPriceSourcesObjectPool.AddRange(ObjectPool.Values.Where(priceSource => priceSource.PriceSourceType == SourceType.Activity && !ActivityPriceSourcesObjectPool.Contains(priceSource)));
            // The removal candidates are copied with ToList so the list is not enumerated while
            // RemoveRange changes it.
            MaterialPriceSourcesObjectPool.RemoveRange(MaterialPriceSourcesObjectPool.Where(priceSource => !ObjectPool.Values.Contains(priceSource)).ToList());
            ActivityPriceSourcesObjectPool.RemoveRange(ActivityPriceSourcesObjectPool.Where(priceSource => !ObjectPool.Values.Contains(priceSource)).ToList());
        }

        /// <summary>
        /// Goes through the parameterless constructor first so the Medium default is kept.
        /// </summary>
        public PriceSource(SourceType sourceType)
            : this()
        {
            this.PriceSourceType = sourceType;
        }

        public PriceSource(Tuple<string, SourceType> key)
            : base(key)
        {
            // Sets Medium again because this constructor does not chain to the parameterless one.
            this.ConfidenceLevel = ConfidenceLevel.Medium;
        }

        public override string ToString()
        {
            // Never returns null: a null Id gives an empty string.
            return this.Id ?? string.Empty;
        }

        public override string GetKeyDescription()
        { 
            return $"{Resource.XFLD_SidePanel_DisplayName_PriceSource} {this.Id}";
        }

        public override string GetDescription()
        {
            // Four cases by which of Id and Description are blank: both blank gives the new-item
            // label, only an Id gives the Id, only a Description gives it alone, and both set
            // gives P1 - Standard for Id P1 and Description Standard.
            if (string.IsNullOrWhiteSpace(this.Id) && string.IsNullOrWhiteSpace(this.Description))
            {
                return Resource.XBUT_Breadcrumb_NewItem;
            } 
            if (!string.IsNullOrWhiteSpace(this.Id) && string.IsNullOrWhiteSpace(this.Description))
            {
                return this.Id;
            }
            return string.IsNullOrWhiteSpace(this.Id) && !string.IsNullOrWhiteSpace(this.Description)
                ? this.Description : $"{this.Id} - {this.Description}"; 
        }

        public override int CompareTo(object obj)
        {
            // Returns 1 for anything that is not a PriceSource, null included, so this source
            // sorts after it.
            var other = obj as PriceSource;
            if (other == null)
            {
                return 1;
            }

            // Only DeterminationSequence counts: sequence 2 against 5 gives -1, and equal
            // sequences give 0 even for different Ids.
            if (this.DeterminationSequence < other.DeterminationSequence)
            {
                return -1;
            }

            if (this.DeterminationSequence == other.DeterminationSequence)
            {
                return 0;
            }

            return 1;
        }

        protected override void UpdateFromInstance(PriceSource instance)
        {
            // Id and the created fields are not copied here; only the values below and whatever
            // the base copies.
            base.UpdateFromInstance(instance);
            this.ConfidenceLevel = instance.ConfidenceLevel;
            this.DeterminationSequence = instance.DeterminationSequence;
            this.PriceSourceType = instance.PriceSourceType;
            this.LastModifiedOn = instance.LastModifiedOn;
            this.LastModifiedBy = instance.LastModifiedBy;
            // Description is assigned through the current culture key, and the lines below copy
            // that same entry's modification and validity data; entries for other cultures keep
            // their own.
            this.Description = instance.Description;
            var cultureKey = CultureInfo.CurrentUICulture.Name.ToUpper();
            this.Texts[cultureKey].LastModifiedOn = instance.Texts[cultureKey].LastModifiedOn;
            this.Texts[cultureKey].LastModifiedByUserId = instance.Texts[cultureKey].LastModifiedByUserId;
            this.Texts[cultureKey].ValidFrom = instance.Texts[cultureKey].ValidFrom;
            this.Texts[cultureKey].ValidTo = instance.Texts[cultureKey].ValidTo;
        }

        private string id;
        private ConfidenceLevel confidenceLevel;
        private int determinationSequence;
        private SourceType priceSourceType;
        private DateTime? createdOn;
        private string createdByUser;
        private DateTime? lastModifiedOn;
        private string lastModifiedBy;
    }
}
