using Newtonsoft.Json;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// The semantic data extended stored in the extended semantics.
    /// </summary>
    public class SemanticDataExtended
    {
        /// <summary>
        /// Gets or sets the data template key.
        /// </summary>
        [JsonProperty]
        public string DataTemplateKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to hide label for a read only property.
        /// </summary>
        [JsonProperty]
        public bool SuppressLabel { get; set; }

        /// <summary>
        /// Gets or sets the extended side panel section with id.
        /// </summary>
        [JsonProperty]
        public ExtendedSemanticsSidePanelSection SidePanelSection { get; set; }
    }
}
