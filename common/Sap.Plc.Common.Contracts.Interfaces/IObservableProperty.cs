using System.ComponentModel;

namespace Sap.Plc.Common.Contracts.Interfaces
{
    /// <summary>
    /// A named value that reports when the value changes.
    /// </summary>
    public interface IObservableProperty<T> : INotifyPropertyChanged
    {
        string Name { get; }

        T Value { get; set; }
    }
}
