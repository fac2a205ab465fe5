/*
 * Models a price determination strategy as a pooled master record keyed by its Id together with
 * its source type. It holds an ordered list of price sources and a list of specific priority
 * rules. Two static lists split the shared pool into Material and Activity strategies; they are
 * filled once in the static constructor and re-synced whenever the pool raises PropertyChanged.
 * Changing the Id pushes the new value into every specific rule before the Id is stored, and
 * UpdateFromInstance copies the filters and both lists from another instance into this one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.Utilities.Extensions;
using Sap.Plc.Common.Resources;
using RESX = Sap.Plc.Common.Resources.Resource;

namespace Sap.Plc.DataModel.Master
{
    [Metadata("Price_Determination_Strategy" )]
    public class PriceDeterminationStrategy : PooledMasterModel<Tuple<string, SourceType>, PriceDeterminationStrategy>, ISimpleDropDown
    {
        [Metadata("PRICE_DETERMINATION_STRATEGY_ID", FilterAlias = "priceDeterminationStrategyId")]
        public string Id
        {
            get { return this.id; }
            set
            {
                // Runs before Set, while the field still holds the old Id, so each specific rule
                // gets the new strategy Id; the rule's own key is built from that Id.
                this.OnIdChanged(this.id, value);
                this.Set(ref this.id, value);
            }
        }

        [Metadata( "PRICE_DETERMINATION_STRATEGY_DESCRIPTION", 
            MetadataIsMultiLanguageText = true, FilterAlias = "PRICE_DETERMINATION_STRATEGY_DESCRIPTION")]
        public string Description
        {
            // Text is stored per culture under the upper-cased UI culture name, so under de-DE the
            // key is DE-DE; reading and writing use the same key.
            get { return this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper()); }
            set { this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper()); }
        }

        [Metadata("PRICE_DETERMINATION_STRATEGY_CONSIDER_ALL_PRICES_VENDOR_NOTSET")]
        public bool? IsVendorGenericFilter
        {
            get
            {
                // Activity strategies always report null whatever is stored; for any other type a
                // stored null reads as false, so an unset filter on a Material strategy shows
                // false.
                return
                    this.priceDeterminationStrategyType == SourceType.Activity ? (bool?)null :
                    this.isVendorGenericFilter.HasValue ? this.isVendorGenericFilter : false;
            }
            set { this.Set(ref this.isVendorGenericFilter, value); }
        }

        [Metadata("PRICE_DETERMINATION_STRATEGY_CONSIDER_ALL_PRICES_VENDOR_SET")]
        public bool? IsVendorValueFilter
        {
            get
            {
                // Same mapping as IsVendorGenericFilter: null for Activity, and a stored null
                // reads as false otherwise.
                return
                    this.priceDeterminationStrategyType == SourceType.Activity ? (bool?)null :
                    this.isVendorValueFilter.HasValue ? this.isVendorValueFilter : false;
            }
            set { this.Set(ref this.isVendorValueFilter, value); }
        }

        [Metadata("PRICE_DETERMINATION_STRATEGY_TYPE_ID" )]
        public SourceType PriceDeterminationStrategyType
        {
            get { return this.priceDeterminationStrategyType; }
            set { this.Set(ref this.priceDeterminationStrategyType, value); }
        }

        /// <summary>
        /// Holds the Specific Priority order for the given priceDeterminationStrategy
        /// </summary>
        [Metadata("DETERMINATION_SPECIFIC")]
        public ObservableCollectionExtension<SpecificPriceRule> SpecificPrioritySequence { get { return this.specificPrioritySequence; } }

        /// <summary>
        /// Holds the price sources for the given priceDeterminationStrategy
        /// </summary>
        [Metadata("DETERMINATION_SEQUENCE")]
        public ObservableCollectionExtension<PriceSource> DeterminationSequence { get { return this.determinationSequence; } }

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
            get { return Tuple.Create(this.Id, this.PriceDeterminationStrategyType); }

            // A null key resets to an empty Id and the default source type; setting Id through the
            // property also runs OnIdChanged for the rules.
            protected set
            {
                if (value == null)
                {
                    this.Id = string.Empty;
                    this.PriceDeterminationStrategyType = default(SourceType);
                }
                else
                {
                    this.Id = value.Item1;
                    this.PriceDeterminationStrategyType = value.Item2;
                }
            }
        }

        public PriceDeterminationStrategy()
        {

        }

        public PriceDeterminationStrategy(SourceType sourceType)
            :this()
        {
            this.PriceDeterminationStrategyType = sourceType;
        }

        public PriceDeterminationStrategy(Tuple<string, SourceType> key)
            : base(key)
        {
        }

        public override string GetKeyDescription()
        {
            return RESX.XFLD_PriceDeterminationStrategy + " " + this.Id;
        }

        public override string GetDescription()
        {
            // The new-item label appears only when both Id and Description are blank; in every
            // other case the Id is returned, never the description.
            return string.IsNullOrWhiteSpace(this.Id) && string.IsNullOrWhiteSpace(this.Description) ? Resource.XBUT_Breadcrumb_NewItem : this.Id;
        }

        /// <summary>
        /// Takes the vendor filters, the price source list and the specific priority sequence of
        /// the incoming instance.
        /// </summary>
        protected override void UpdateFromInstance(PriceDeterminationStrategy instance)
        {
            base.UpdateFromInstance(instance);
            // Reads the backing fields rather than the getters, so a stored null is copied as null
            // instead of the getter's false or Activity null.
            this.IsVendorGenericFilter = instance.isVendorGenericFilter;
            this.IsVendorValueFilter = instance.isVendorValueFilter;
            // Cleared before refilling so the lists end up holding exactly the sources and rules
            // of the incoming instance, without duplicates. They are copied first, so storing the
            // pooled instance itself again keeps them.
            var sources = instance.DeterminationSequence.ToList();
            var rules = instance.SpecificPrioritySequence.ToList();
            this.DeterminationSequence.Clear();
            this.DeterminationSequence.AddRange(sources);
            this.SpecificPrioritySequence.Clear();
            this.SpecificPrioritySequence.AddRange(rules);
        }

        /// <summary>
        /// Views of the pool for each source type; they hold the pooled instances themselves, not
        /// new objects.
        /// </summary>
        public static ObservableCollection<PriceDeterminationStrategy> MaterialObjectPool { get; }

        public static ObservableCollection<PriceDeterminationStrategy> ActivityObjectPool { get; }

        /// <summary>
        /// Fills both lists from the pool as it stands when the type is first used, sorted by Id;
        /// later additions come through the change handler.
        /// </summary>
        static PriceDeterminationStrategy()
        {
            MaterialObjectPool = new ObservableCollection<PriceDeterminationStrategy>(
                    ObjectPool.Values.Where(v => v.PriceDeterminationStrategyType == SourceType.Material).OrderBy(v => v.Id));

            ActivityObjectPool = new ObservableCollection<PriceDeterminationStrategy>(
                    ObjectPool.Values.Where(v => v.PriceDeterminationStrategyType == SourceType.Activity).OrderBy(v => v.Id));

            ObjectPool.PropertyChanged += ObjectPoolOnPropertyChanged;
        }

        private static void ObjectPoolOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Adds pool entries of the matching type that are not yet listed; they are appended at
            // the end, so Id order holds only for the initial fill.
            MaterialObjectPool.AddRange(ObjectPool.Values.Where(v => v.PriceDeterminationStrategyType == SourceType.Material && !MaterialObjectPool.Contains(v)));
            ActivityObjectPool.AddRange(ObjectPool.Values.Where(v => v.PriceDeterminationStrategyType == SourceType.Activity && !ActivityObjectPool.Contains(v)));
            // Entries no longer in the pool are collected with ToList first, so the list is not
            // enumerated while RemoveRange modifies it.
            MaterialObjectPool.RemoveRange(MaterialObjectPool.Where(obj => !ObjectPool.Values.Contains(obj)).ToList());
            ActivityObjectPool.RemoveRange(ActivityObjectPool.Where(obj => !ObjectPool.Values.Contains(obj)).ToList());
        }

        /// <summary>
        /// Readonly and never replaced, so the exposed collections stay the same objects;
        /// UpdateFromInstance refills them in place.
        /// </summary>
        private readonly ObservableCollectionExtension<SpecificPriceRule> specificPrioritySequence = new ObservableCollectionExtension<SpecificPriceRule>();
        private readonly ObservableCollectionExtension<PriceSource> determinationSequence = new ObservableCollectionExtension<PriceSource>();

        private string id;
        private SourceType priceDeterminationStrategyType;
        private DateTime? createdOn;
        private string createdByUser;
        private DateTime? lastModifiedOn;
        private string lastModifiedBy;
        private bool? isVendorGenericFilter;
        private bool? isVendorValueFilter;

        private void OnIdChanged(string oldValue, string newValue)
        {
            // Skips the loop when the Id does not change, compared by string value.
            if (oldValue != newValue)
            {
                foreach (var spr in this.SpecificPrioritySequence)
                {
                    spr.PriceDeterminationStrategyId = newValue;
                }
            }
        }
    }
}
