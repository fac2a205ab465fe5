/*
 * Abstract base for every setting: an id, a name, a corporate flag, a type fixed by the
 * constructor, and a status with error messages. Equality looks only at the name and the corporate
 * flag.
 */
using Sap.Plc.Common.Contracts;
using System;

namespace Sap.Plc.DataModel.Settings
{
    public abstract class SettingModel : ObservableObject, IEquatable<SettingModel>
    {
        private int id;
        private string name;
        private SettingsType type;
        private bool isCorporate;

        public int Id
        {
            get => id;
            set => Set(ref id, value);
        }

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        public SettingsType Type
        {
            get => type;
            private set => Set(ref type, value);
        }

        public bool IsCorporate
        {
            get => isCorporate;
            set => Set(ref isCorporate, value);
        }

        public SettingStatus Status { get; } = new SettingStatus();

        /// <summary>
        /// Marks an id that has not been assigned yet; DeepClone gives it to clones unless copyId
        /// is true.
        /// </summary>
        public static int UndefinedId = -1;
        
        protected SettingModel(SettingsType type)
        {
            Type = type;
        }

        /// <summary>
        /// Two settings match when their names and corporate flags agree. Settings of different
        /// types, or with different ids, can therefore compare equal if they share a name.
        /// </summary>
        public bool Equals(SettingModel other)
        {
            return other != null && Name == other.Name && IsCorporate == other.IsCorporate;
        }
    }
}
