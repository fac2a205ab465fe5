/*
 * Holds the settings shared by the connection classes: a ribbon area, refresh and prompt flags
 * kept as strings, display and tooltip text, and a dictionary of named parameters. Settable values
 * go through the inherited Set helper, except DefaultDisplayText, which is a plain auto-property.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using System.Collections.Generic;

namespace Sap.Plc.DataModel.AoConnection
{
    public class AoConnectionBase : ObservableObject
    {
        private RibbonApplicationArea ribbonApplicationArea;
        private string forceRefresh;
        private string forcePrompts;


        private string displayToolText;

        private string displayText;
        private Dictionary<string, AoConnectionParameter> variables;


        public RibbonApplicationArea RibbonApplicationArea
        {
            get { return ribbonApplicationArea; }
            set { Set(ref ribbonApplicationArea, value); }
        }

        public string ForceRefresh
        {
            get { return forceRefresh; }
            set { Set(ref forceRefresh, value); }
        }

        public string ForcePrompts
        {
            get { return forcePrompts; }
            set { Set(ref forcePrompts, value); }
        }

        public string DisplayText
        {
            get { return displayText; }
            set { Set(ref displayText, value); }
        }

        public string DefaultDisplayText { get; set; }

        public string DisplayToolText
        {
            get { return displayToolText; }
            set { Set(ref displayToolText, value); }
        }

        /// <summary>
        /// This getter never returns null. On first read it creates an empty dictionary and assigns
        /// the field directly rather than through Set. Assigning null resets the field, and the
        /// next read returns a new empty dictionary.
        /// </summary>
        public Dictionary<string, AoConnectionParameter> Variables
        {
            get
            {
                if (variables == null)
                {
                    variables = new Dictionary<string, AoConnectionParameter>();
                }
                return variables;
            }
            set { Set(ref variables, value); }
        }
    }
}
