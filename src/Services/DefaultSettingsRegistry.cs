using System;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Settings;

namespace Sap.Plc.DataModel.Services
{
    /// <summary>
    /// Contains actually loaded data of user and global default settings
    /// incl. LockStatus and RevisionId
    /// </summary>
    public class DefaultSettingsRegistry
    {
        /// <summary>
        /// Gets or sets the global default settings data.
        /// </summary>
        /// <value>
        /// The global default settings data.
        /// </value>
        public Tuple<LockStatusContainer, DefaultSettings> GlobalDefaultSettingsData { get; set; }

        /// <summary>
        /// Gets or sets the user default settings data.
        /// </summary>
        /// <value>
        /// The user default settings data.
        /// </value>
        public Tuple<LockStatusContainer, DefaultSettings> UserDefaultSettingsData { get; set; }
    }
}
