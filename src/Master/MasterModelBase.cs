using System;
using System.Runtime.CompilerServices;
using Sap.Plc.Common.Contracts.Interfaces.Eventing;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// A strongly typed object with mandatory key.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    public abstract class MasterModelBase<TKey> : MasterModelBase, IMasterModelBase<TKey>, IComparable
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public abstract TKey Key { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MasterModelBase{TKey}"/> class.
        /// </summary>
        /// <param name="setDefaultValues">if set to <c>true</c> [set default values].</param>
        private MasterModelBase(bool setDefaultValues, ModelService masterModelService = null)
            : base(masterModelService)
        {
            // Metadata is set on every construction path. Default field values are applied only by
            // the parameterless path.
            this.MasterModelService.SetAllMetadata(this);

            if (!setDefaultValues)
            {
                return;
            }

            // Objects created from a key skip the standard and custom default values.
            this.MasterModelService.InitializeStandardFieldValues(this, true);
            this.MasterModelService.InitializeCustomFieldValues(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MasterModelBase{TKey}" /> class.
        /// </summary>
        protected MasterModelBase(ModelService masterModelService = null) : this(true, masterModelService)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MasterModelBase{TKey}" /> class.
        /// </summary>
        /// <param name="key">The key.</param>
        protected MasterModelBase(TKey key) : this(false)
        {
            this.Key = key;
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <returns>The key.</returns>
        public override string GetKey()
        {
            // A null Key throws here. Every container operation that reads the key depends on this
            // call.
            return this.Key.ToString();
        }

        /// <summary>
        /// Gets the surrogate key.
        /// </summary>
        /// <returns>The surrogate key.</returns>
        public override string GetSurrogateKey()
        {
            return this.GetKey();
        }

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative order of the objects being compared. The return value has these meanings:
        ///   
        ///   Value
        ///   
        ///   Meaning
        ///   
        ///   Less than zero
        ///   
        ///   This object is less than the <paramref name="other"/> parameter.
        ///   
        ///   Zero
        ///   
        ///   This object is equal to <paramref name="other"/>.
        ///   
        ///   Greater than zero
        ///   
        ///   This object is greater than <paramref name="other"/>.
        ///   
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            // Ordering is ordinal by the string form of the key. A non-matching object sorts
            // before this one (the method returns 1). For example, key "B" sorts before "a"
            // because uppercase letters have lower ordinal values.
            return !(obj is MasterModelBase<TKey> other) ? 1 : string.Compare(this.GetKey(), other.GetKey(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.GetKey();
        }
    }

    /// <summary>
    /// A loosely typed base object with
    /// </summary>
    /// <seealso cref="Sap.Plc.DataModel.Metadata.MetadataEnrichedObject" />
    /// <seealso cref="Sap.Plc.DataModel.Master.IMasterModelBase" />
    public abstract class MasterModelBase : MetadataEnrichedObject, IMasterModelBase, IPersistable, IReadOnly
    {
        private static readonly ModelService modelService = new ModelService();

        private DateTime? validFromFirstVersion;

        private string createdByFirstVersion;

        private DateTime? validFrom;

        private DateTime? validTo;

        private string createdBy;

        private DateTime? lastChangedOn;

        private string lastChangedBy;

        private MasterDataTextCollection texts;

        private bool isReadOnly;

        private bool isPersisted;

        /// <summary>
        /// New objects start with the PLC source until a caller sets another value.
        /// </summary>
        private MasterdataSource? source = MasterdataSource.PLC;

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="MasterModelBase"/> class.</para>
        /// </summary>
        /// <param name="masterModelService">The master model service.</param>
        public MasterModelBase(ModelService masterModelService = null)
        {
            // When no service is passed, all instances share one static ModelService.
            this.MasterModelService = masterModelService ?? modelService;
        }

        /// <summary>
        /// Occurs when [property value reset].
        /// </summary>
        public event PropertyValueResetEvent.PropertyValueResetEventHandler PropertyValueReset;

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <returns>The key.</returns>
        public abstract string GetKey();

        /// <summary>
        /// Gets the surrogate key.
        /// </summary>
        /// <returns>The surrogate key.</returns>
        public abstract string GetSurrogateKey();

        /// <summary>
        /// Defines the <see cref="ObjectType" /> for temporary and wild card purpose.
        /// </summary>
        /// <value>
        /// The type of the object.
        /// </value>
        public ObjectType ObjectType { get; set; }


        /// <summary>
        /// Both this property and LastChangedOn use FilterAlias "validFrom". Likewise
        /// CreatedByFirstVersion and LastChangedBy share "createdBy".
        /// </summary>
        [Metadata("_VALID_FROM_FIRST_VERSION", FilterAlias = "validFrom")]
        public DateTime? ValidFromFirstVersion
        {
            get => this.validFromFirstVersion;
            set => this.Set(ref this.validFromFirstVersion, value);
        }

        /// <summary>
        /// Gets or sets the created by first version.
        /// </summary>
        /// <value>
        /// The created by first version.
        /// </value>
        [Metadata("_CREATED_BY_FIRST_VERSION", FilterAlias = "createdBy")]
        public string CreatedByFirstVersion
        {
            get => this.createdByFirstVersion;
            set => this.Set(ref this.createdByFirstVersion, value);
        }

        /// <summary>
        /// Gets or sets the valid from date.
        /// </summary>
        /// <value>
        /// The valid from.
        /// </value>
        public DateTime? ValidFrom
        {
            get => this.validFrom;
            set => this.Set(ref this.validFrom, value);
        }

        /// <summary>
        /// Gets or sets the last modification date.
        /// </summary>
        /// <value>
        /// The last modification date.
        /// </value>
        [Metadata("_VALID_FROM", FilterAlias = "validFrom")]
        public DateTime? LastChangedOn
        {
            get => this.lastChangedOn;
            set => this.Set(ref this.lastChangedOn, value);
        }

        /// <summary>
        /// Gets or sets the valid to date.
        /// </summary>
        /// <value>
        /// The valid to.
        /// </value>
        [Metadata("_VALID_TO", FilterAlias = "validTo")]
        public DateTime? ValidTo
        {
            get => this.validTo;
            set => this.Set(ref this.validTo, value);
        }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>
        /// The created by.
        /// </value>
        public string CreatedBy
        {
            get => this.createdBy;
            set => this.Set(ref this.createdBy, value);
        }

        /// <summary>
        /// Gets or sets the last modification user name.
        /// </summary>
        /// <value>
        /// The last modification user name.
        /// </value>
        [Metadata("_CREATED_BY", FilterAlias = "createdBy")]
        public string LastChangedBy
        {
            get => this.lastChangedBy;
            set => this.Set(ref this.lastChangedBy, value);
        }

        /// <summary>
        /// Specifies the source of the data, e.g. PLC or ERP
        /// </summary>
        [Metadata("_SOURCE", FilterAlias = "source")]
        public MasterdataSource? Source
        {
            // Temporary objects report a null source. The stored value stays unchanged and still
            // feeds IsReadOnly.
            get => this.ObjectType == ObjectType.Temporary ? null : this.source;
            set => this.Set(ref this.source, value);
        }

        /// <summary>
        /// Gets or sets the texts.
        /// </summary>
        public MasterDataTextCollection Texts => this.texts ?? (this.texts = new MasterDataTextCollection());

        /// <summary>
        /// An indicator if a master data can be modified
        /// </summary>
        public bool IsReadOnly
        {
            // An ERP source makes the object read-only no matter what the flag holds. Setting the
            // flag to false therefore cannot make ERP data editable.
            get => this.source == MasterdataSource.ERP || this.isReadOnly;
            set => this.Set(ref this.isReadOnly, value);
        }

        /// <summary>
        /// Indicator if an item was saved before
        /// </summary>
        public bool IsPersisted
        {
            get => this.isPersisted;
            set => this.Set(ref this.isPersisted, value);
        }

        /// <summary>
        /// Gets the master model service.
        /// </summary>
        /// <value>
        /// The master model service.
        /// </value>
        public ModelService MasterModelService { get; }

        /// <summary>
        /// Gets a value indicating whether [server operation execution].
        /// </summary>
        /// <value>
        /// <c>true</c> if [server operation execution]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ServerOperationCustomExecution => false;

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        protected string GetText(string language, [CallerMemberName] string propertyName = "")
        {
            // Only normal and dummy objects read stored texts. Temporary and wildcard objects
            // return fixed resource texts whatever language is asked for.
            switch (ObjectType)
            {
                case ObjectType.Normal:
                case ObjectType.Dummy:
                    // The property name passed in is mapped to its metadata annotation, which is
                    // the key used inside the language texts. A property without an annotation
                    // yields an empty string.
                    var key = MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), propertyName);
                    if (!string.IsNullOrEmpty(key))
                    {
                        return Texts[language][key].Value;
                    }

                    return string.Empty;
                case ObjectType.Temporary:
                    return Resource.XFLD_AutoComplete_TemporaryId;
                case ObjectType.Wildcard:
                    return Resource.XFLD_AutoComplete_Wildcard;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="language">The language.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void SetText(string newValue, string language, [CallerMemberName] string propertyName = "")
        {
            var key = MetadataAttributeParser.GetAnnotationForProperty(this.GetType(), propertyName);
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            // The change event fires only when the value really differs, and it reports the
            // caller's property name, not the annotation key.
            var oldValue = Texts[language][key].Value;
            if (oldValue != newValue)
            {
                Texts[language][key].Value = newValue;
                this.OnPropertyChanged(propertyName, oldValue, newValue);
            }
        }

        /// <summary>
        /// Sets the text explicit.
        /// This function is required to support the Property Changed event.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="language">The language.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void SetTextExplicit(string newValue, string language, string propertyName)
        {
            // Here the property name itself is the text key, with no annotation lookup, unlike
            // SetText.
            var oldValue = Texts[language][propertyName].Value;
            if (oldValue != newValue)
            {
                Texts[language][propertyName].Value = newValue;
                this.OnPropertyChanged(propertyName, oldValue, newValue);
            }
        }

        /// <summary>
        /// Gets the name of the business object.
        /// </summary>
        /// <returns></returns>
        public string GetBusinessObjectName()
        {
            return MetadataAttributeParser.GetAnnotationForClass(this.GetType());
        }

        /// <summary>
        /// Gets the key description.
        /// </summary>
        /// <returns></returns>
        public virtual string GetKeyDescription()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the description of the object.
        /// The default implementation return the Key.ToString().
        /// </summary>
        /// <returns>The description of the object.</returns>
        public virtual string GetDescription()
        {
            return this.GetKey();
        }

        /// <summary>
        /// Checks the attribute is read only.
        /// </summary>
        /// <param name="columnId">The column unique name.</param>
        /// <returns></returns>
        public virtual bool CheckAttributeIsReadOnly(string columnId)
        {
            return this.IsReadOnly;
        }

        /// <summary>
        /// Raises the property value reset.
        /// </summary>
        /// <param name="resetProperty">The reset property.</param>
        /// <param name="dependentProperty">The dependent property.</param>
        public void RaisePropertyValueReset(string resetProperty, string dependentProperty)
        {
            this.PropertyValueReset?.Invoke(this, new PropertyValueResetEventArgs(resetProperty, dependentProperty));
        }

        /// <summary>
        /// Creates the specified type of IMasterModelBase
        /// </summary>
        /// <param name="masterDataType">Type of the master data.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        /// Instance of the type
        /// </returns>
        /// <exception cref="System.ArgumentException">masterDataType is no implementation of IMasterModelBase.</exception>
        public static IMasterModelBase Create(Type masterDataType, ObjectType objectType)
        {
            if (masterDataType != null && typeof(IMasterModelBase).IsAssignableFrom(masterDataType))
            {
                // Activator needs a public parameterless constructor. A type without one throws
                // here rather than reaching the ArgumentException below.
                if (Activator.CreateInstance(masterDataType) is IMasterModelBase instance)
                {
                    instance.ObjectType = objectType;
                    return instance;
                }
            }

            throw new ArgumentException("masterDataType is no implementation of IMasterModelBase.");
        }
    }
}
