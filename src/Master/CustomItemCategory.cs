/*
 * Models a custom item category keyed by its code and held in the object pool inherited from
 * PooledMasterModel. A static constructor mirrors that pool into an observable collection. Through
 * the pool's CollectionChanged event it also fills a dictionary by numeric Id, which the static
 * Get overloads read. An Id of -2 marks an instance created from a key alone, and GetDescription
 * shows the new-item label for it. Name and Description are multi-language texts stored per
 * current UI culture.
 */
namespace Sap.Plc.DataModel.Master
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    using Sap.Plc.Common.Contracts;
    using Sap.Plc.Common.Resources;
    using Sap.Plc.Common.Utilities.Logger;
    using Sap.Plc.DataModel.Enums;
    using Sap.Plc.DataModel.Metadata;
    using Sap.Plc.Utilities.Extensions;

    [Metadata("Custom_Item_Categories")]
    public class CustomItemCategory : PooledMasterModel<string, CustomItemCategory>
    {
        /// <summary>
        /// log
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Fields

        /// <summary>
        /// Numeric Id used as the key of the Id dictionary and as the surrogate key; -2 marks a new
        /// instance.
        /// </summary>
        private int id;

        private string icon;

        /// <summary>
        /// The Code.
        /// </summary>
        private string code;

        /// <summary>
        /// The template.
        /// </summary>
        private ItemCategoryTemplate template;

        /// <summary>
        /// data is created Date
        /// </summary>
        private DateTime? createdOn;

        /// <summary>
        /// data is created by user name
        /// </summary>
        private string createdByUser;

        /// <summary>
        /// data is modified Date
        /// </summary>
        private DateTime? lastModifiedOn;

        /// <summary>
        /// Data is modified by user name
        /// </summary>
        private string lastModifiedBy;

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public CustomItemCategory()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomItemCategory" /> class.
        /// </summary>
        /// <param name="key">The key of the CustomItemCategory.</param>
        public CustomItemCategory(string key)
            : base(key)
        {
            // Key reads and writes Code, so the given key becomes the code.
            this.Code = key;
            // -2 is the new-instance marker that GetDescription checks.
            this.Id = -2;
        }

        /// <summary>
        /// Overridden method to get the value of key property 
        /// </summary>
        public override string Key
        {
            get
            {
                // The code doubles as the key, so changing Code changes Key.
                return this.Code;
            }

            protected set
            {
                Code = value;
            }
        }

        [Metadata("CHILD_ITEM_CATEGORY_ID", FilterAlias = "childItemCategoryId")]
        public int Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.Set(ref id, value, nameof(this.Id));
            }
        }

        [Metadata("ITEM_CATEGORY_ID", FilterAlias = "itemCategoryId")]
        public ItemCategoryTemplate Template
        {
            get
            {
                return this.template;
            }

            set
            {
                this.Set(ref template, value, nameof(Template));
            }
        }

        [Metadata("ITEM_CATEGORY_CODE", FilterAlias = "itemCategoryCode")]
        public string Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.Set(ref this.code, value, nameof(this.Code));
            }
        }

        [Metadata("ITEM_CATEGORY_NAME", MetadataIsMultiLanguageText = true, FilterAlias = "itemCategoryName")]
        public string Name
        {
            get
            {
                // Texts are stored under the current UI culture name in upper case, e.g. de-DE
                // becomes DE-DE, so reading or writing under another culture reaches a different
                // entry.
                return this.GetText(System.Globalization.CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(this.Name));
            }

            set
            {
                this.SetText(value, System.Globalization.CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(this.Name));
            }
        }

        [Metadata("ITEM_CATEGORY_DESCRIPTION", MetadataIsMultiLanguageText = true, FilterAlias = "itemCategoryDescription")]
        public string Description
        {
            get
            {
                return this.GetText(System.Globalization.CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(this.Description));
            }

            set
            {
                this.SetText(value, System.Globalization.CultureInfo.CurrentUICulture.Name.ToUpper(), nameof(this.Description));
            }
        }

        [Metadata("ICON", FilterAlias = "icon")]
        public string Icon
        {
            get
            {
                return this.icon;
            }

            set
            {
                this.Set(ref this.icon, value, nameof(Icon));
            }
        }

        #region IdPool

        /// <summary>
        /// Gets the observable collection of the pooled item categories.
        /// </summary>
        public static ObservableCollectionExtension<CustomItemCategory> ObservableObjectPoolCustomItemCategory { get; }

        /// <summary>
        /// factory pool dictionary to get object pool collection based on Id
        /// </summary>
        public static Dictionary<int, CustomItemCategory> IdAsKeyCustomItemCategoriesPool { get; } = new Dictionary<int, CustomItemCategory>();

        /// <summary>
        /// To get the instance of the Id
        /// To make it sure that always we will have only one instance in the pool
        /// </summary>
        /// <param name="template">The CustomItemCategory.</param>
        /// <returns>Instance object.</returns>
        public static CustomItemCategory Get(ItemCategoryTemplate template)
        {
            // The enum value is cast to int and used as the Id, so this only finds a category
            // whose Id equals the template's numeric value.
            return Get((int)template);
        }

        static CustomItemCategory()
        {
            // The observable collection starts with the pool's current values, and later changes
            // arrive through the handler. The Id dictionary is not seeded here and fills only from
            // Add events raised after this point.
            ObservableObjectPoolCustomItemCategory = new ObservableCollectionExtension<CustomItemCategory>(ObjectPool.Values);
            ObjectPool.CollectionChanged += ObjectPool_CollectionChanged;
        }

        private static void ObjectPool_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; other actions such as Reset change neither mirror.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                foreach (var n in e.NewItems)
                {
                    // The Contains check keeps the observable mirror free of duplicates.
                    if (n is CustomItemCategory item && !ObservableObjectPoolCustomItemCategory.Contains(item))
                    {
                        ObservableObjectPoolCustomItemCategory.Add(item);
                    }
                    // An existing Id is overwritten, so the last added item with a given Id wins;
                    // e.g. two new instances both carrying -2 leave only the second in the
                    // dictionary. The Id is read at add time, so a later Id change leaves the
                    // entry under the old key.
                    if (n is CustomItemCategory newItem && IdAsKeyCustomItemCategoriesPool.ContainsKey(newItem.Id))
                    {
                        IdAsKeyCustomItemCategoriesPool[newItem.Id] = newItem;
                    }
                    else
                    {
                        IdAsKeyCustomItemCategoriesPool.Add(((CustomItemCategory)n).Id, (CustomItemCategory)n);
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (var n in e.OldItems)
                {
                    if (n is CustomItemCategory item && ObservableObjectPoolCustomItemCategory.Contains(item))
                    {
                        ObservableObjectPoolCustomItemCategory.Remove(item);
                    }
                    if (n is CustomItemCategory oldItem && IdAsKeyCustomItemCategoriesPool.ContainsKey(oldItem.Id))
                    {
                        // Removal is by Id, so it drops whatever item currently holds that Id in
                        // the dictionary.
                        IdAsKeyCustomItemCategoriesPool.Remove(oldItem.Id);
                    }
                }
            }
        }

        /// <summary>
        /// To get the instance of the category
        /// To make it sure that always we will have only one instance in the pool
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Instance object.</returns>
        public static CustomItemCategory Get(int id)
        {
            // A missing Id is logged as an error and yields null, so callers must handle null.
            if (IdAsKeyCustomItemCategoriesPool.TryGetValue(id, out var value))
            {
                return value;
            }

            log.Error("Item category not found");
            return null;
        }
        #endregion

        /// <inheritdoc />
        protected override void UpdateFromInstance(CustomItemCategory instance)
        {
            // After the base update, Id, Icon and Code are copied. Description and Name go through
            // the culture-keyed accessors, so only the texts of the current UI culture are copied
            // here.
            base.UpdateFromInstance(instance);
            Id = instance.Id;
            Icon = instance.Icon;
            Code = instance.Code;
            Description = instance.Description;
            Name = instance.Name;
           
        }

        /// <inheritdoc />
        public override string GetDescription()
        {
            // Instances still carrying -2 show the new-item label; others show Name, with Code
            // handed to IfNullOrEmpty as the fallback.
            if (id != -2)
            {
                return Name.IfNullOrEmpty(Code);
            }

            return Resource.XBUT_Breadcrumb_NewItem;
        }

        /// <summary>
        /// Recomputed from GetDescription on each read.
        /// </summary>
        public string DisplayName => GetDescription();

        /// <summary>
        /// Returns key property value.
        /// </summary>
        public override string GetKeyDescription()
        {
            // Shows Code, with the Id text handed to IfNullOrEmpty as the fallback.
            return $"{Resource.XFLD_SidePanel_DisplayName_CustomItemCategories_CustomItemCategoryId} {Code.IfNullOrEmpty(Id.ToString())}";
        }

        /// <inheritdoc />
        public override string GetSurrogateKey()
        {
            // The numeric Id as text, e.g. "-2" for an instance still marked new.
            return Id.ToString();
        }

        #region Assign to item

        [Metadata("CREATED_ON", FilterAlias = "createdOn")]
        public DateTime? CreatedOn
        {
            get
            {
                return createdOn;
            }

            set
            {
                Set(ref createdOn, value, nameof(CreatedOn));
            }
        }

        [Metadata("CREATED_BY", FilterAlias = "createdBy")]
        public string CreatedByUser
        {
            get
            {
                return createdByUser;
            }

            set
            {
                Set(ref createdByUser, value, nameof(CreatedByUser));
            }
        }

        [Metadata("LAST_MODIFIED_ON", FilterAlias = "lastModifiedOn")]
        public DateTime? LastModifiedOn
        {
            get
            {
                return lastModifiedOn;
            }

            set
            {
                Set(ref lastModifiedOn, value, nameof(LastModifiedOn));
            }
        }

        [Metadata("LAST_MODIFIED_BY", FilterAlias = "lastModifiedBy")]
        public string LastModifiedBy
        {
            get
            {
                return lastModifiedBy;
            }

            set
            {
                Set(ref lastModifiedBy, value, nameof(LastModifiedBy));
            }
        }

        #endregion
    }
}
