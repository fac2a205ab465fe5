using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Sap.Plc.Common.Contracts.Interfaces;

namespace Sap.Plc.Common.Contracts
{
    /// <summary>
    /// Base of the models: stores property values, reports each change with its old and new value
    /// and remembers that the object has changed.
    /// </summary>
    public class ObservableObject : IObservableObject
    {
        private bool hasChanges;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the identity of this instance; clones are given a new one.
        /// </summary>
        public Guid Guid { get; protected set; } = Guid.NewGuid();

        /// <summary>
        /// Gets a value indicating whether a property changed since the last reset.
        /// </summary>
        public bool HasChanges
        {
            get => this.hasChanges;
            private set
            {
                if (this.hasChanges != value)
                {
                    this.hasChanges = value;
                    this.OnChanged(nameof(this.HasChanges));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether changes are reported through PropertyChanged.
        /// </summary>
        public bool RaisePropertyChangeEvents { get; set; } = true;

        public void ResetHasChanges()
        {
            this.HasChanges = false;
        }

        public void MarkHasChanges()
        {
            this.HasChanges = true;
        }

        /// <summary>
        /// Reports a change of the property without a change of its stored value.
        /// </summary>
        public void OnChanged([CallerMemberName] string propertyName = null)
        {
            if (this.RaisePropertyChangeEvents)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Stores the value and, when it differs from the stored one, reports the change.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            var oldValue = field;
            field = value;
            this.OnPropertyChanged(propertyName, oldValue, value);
            return true;
        }

        /// <summary>
        /// Marks the object as changed and raises PropertyChanged with the old and new value.
        /// </summary>
        protected virtual void OnPropertyChanged<T>(string propertyName, T oldValue, T newValue)
        {
            this.HasChanges = true;
            if (this.RaisePropertyChangeEvents)
            {
                this.PropertyChanged?.Invoke(this, new PlcPropertyChangedEventArgs(propertyName, oldValue, newValue));
            }
        }

        /// <summary>
        /// Drops every handler of PropertyChanged, such as those a MemberwiseClone copied over.
        /// </summary>
        protected void ClearPropertyChangedSubscriptions()
        {
            this.PropertyChanged = null;
        }
    }
}
