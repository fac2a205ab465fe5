/*
 * Pairs a configuration status code with a list of error messages.
 */
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Settings
{
    public class SettingStatus
    {
        public ConfigurationStatus Code { get; set; }
        public List<string> Errors { get; } = new List<string>();
    }
}
