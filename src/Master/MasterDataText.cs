/*
 * Holds one language's named text values for a master-data record, as a list of observable string
 * properties, together with validity and audit stamps. Properties are created in three ways:
 * SetValues rebuilds the list, AddAndUpdateValues merges into it, and the indexer adds a property
 * on first lookup. All three go through AddProperty, which subscribes OnPropertyChanged. That
 * handler turns a property change into a TextChanged event carrying the language, the property
 * name and the old and new value.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Contracts;
    using Sap.Plc.Common.Contracts.Interfaces;
    using Sap.Plc.Common.Utilities.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class MasterDataText
    {
        public string Language { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public string LastModifiedByUserId { get; set; }
        public string Source { get; set; }
        public string CreatedBy { get; set; }

        /// <summary>
        /// Backing list for Properties and the indexer. Only AddProperty appends to it, so every
        /// entry is subscribed to OnPropertyChanged.
        /// </summary>
        private readonly List<IObservableProperty<string>> properties = new List<IObservableProperty<string>>();

        /// <summary>
        /// The language is required up front because it is the one value every TextChanged event
        /// reports.
        /// </summary>
        public MasterDataText(string language)
        {
            language.ThrowIfNull(nameof(language));
            this.Language = language;
        }

        public void SetValues(IDictionary<string, object> objectData)
        {
            // Clearing first makes the list hold only the keys of objectData. A key whose value is
            // null is skipped, so it ends up absent rather than empty. Values are stored as their
            // ToString text, so the int 42 becomes "42".
            this.properties.Clear();
            foreach(var property in objectData)
            {
                if (property.Value != null)
                { 
                    this.AddProperty(property.Key, property.Value.ToString());
                }
            } 
        }

        /// <summary>
        /// Merges into the existing list instead of replacing it. Through the indexer, a key not
        /// yet present is first created with an empty string and then assigned. A null value leaves
        /// any existing property untouched.
        /// </summary>
        public void AddAndUpdateValues(IDictionary<string, object> objectData)
        {
            foreach (var property in objectData)
            {
                if (property.Value != null)
                {
                    this[property.Key].Value = property.Value.ToString();
                }
            }
        }

        /// <summary>
        /// Callers get a read-only wrapper, so the list can only grow or reset through this class's
        /// own methods.
        /// </summary>
        public IEnumerable<IObservableProperty<string>> Properties
        {
            get { return this.properties.AsReadOnly(); }
        }

        /// <summary>
        /// Never returns null: looking up an unknown name appends a new empty property, so a read
        /// also grows the list. Names match with ordinal ==, so "Name" and "NAME" are two separate
        /// properties.
        /// </summary>
        public IObservableProperty<string> this[string propertyName]
        {
            get
            {
                propertyName.ThrowIfNullOrWhiteSpace(nameof(propertyName));
                var property = this.properties.Find(p => p?.Name == propertyName);
                if (property == null)
                {
                    property = this.AddProperty(propertyName, string.Empty);
                }
                return property;
            }
        }

        public event EventHandler<MasterDataTextEventArgs> TextChanged;

        /// <summary>
        /// The single creation path, which guarantees that each property is wired to TextChanged
        /// before it is stored.
        /// </summary>
        private IObservableProperty<string> AddProperty(string name, string value)
        {
            var property = new ObservableProperty<string>(name, value);
            property.PropertyChanged += this.OnPropertyChanged;
            this.properties.Add(property);
            return property;
        }

        /// <summary>
        /// Raises TextChanged only when there is a subscriber, the sender is a string observable
        /// property and the args are PlcPropertyChangedEventArgs. Plain PropertyChangedEventArgs
        /// are ignored, and an old or new value that is not a string is reported as null.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var observableProperty = sender as IObservableProperty<string>;
            var plcPropertyChangedEventArgs = e as PlcPropertyChangedEventArgs;
            var oldValue = plcPropertyChangedEventArgs?.OldValue as string;
            var newValue = plcPropertyChangedEventArgs?.NewValue as string;
            if (this.TextChanged != null && observableProperty != null && plcPropertyChangedEventArgs != null)
            {
                this.TextChanged(this, new MasterDataTextEventArgs(this.Language, observableProperty.Name, oldValue, newValue));
            }
        }
    }
}
