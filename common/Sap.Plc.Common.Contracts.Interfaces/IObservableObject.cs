using System;
using System.ComponentModel;

namespace Sap.Plc.Common.Contracts.Interfaces
{
    /// <summary>
    /// An object that reports its property changes and keeps track of whether it has changed.
    /// </summary>
    public interface IObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the identity of this instance; a clone gets a new one.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// Gets a value indicating whether a property changed since the last reset.
        /// </summary>
        bool HasChanges { get; }

        /// <summary>
        /// Marks the object as unchanged.
        /// </summary>
        void ResetHasChanges();
    }
}
