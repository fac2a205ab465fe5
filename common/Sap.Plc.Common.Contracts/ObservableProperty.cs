/*
 * Holds one named value. Its setter compares the new value with the stored one using the default
 * equality comparer and raises PropertyChanged for Value only on a real change, with a
 * PlcPropertyChangedEventArgs carrying the old and the new value. The value given to the
 * constructor raises no event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Sap.Plc.Common.Contracts.Interfaces;

namespace Sap.Plc.Common.Contracts
{
    /// <summary>
    /// A named value that reports a change of its value with the old and the new value.
    /// </summary>
    public class ObservableProperty<T> : IObservableProperty<T>
    {
        private T value;

        public ObservableProperty(string name, T value)
        {
            this.Name = name;
            this.value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; }

        public T Value
        {
            get => this.value;
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value))
                {
                    return;
                }

                // The old value is kept before it is overwritten so the event can report both.
                var oldValue = this.value;
                this.value = value;
                this.PropertyChanged?.Invoke(this, new PlcPropertyChangedEventArgs(nameof(this.Value), oldValue, value));
            }
        }
    }
}
