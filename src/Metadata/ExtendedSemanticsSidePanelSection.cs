/*
 * Carries the side panel section Id, matched by exact string comparison.
 */
using Newtonsoft.Json;

namespace Sap.Plc.DataModel.Metadata
{
    public class ExtendedSemanticsSidePanelSection
    {
        [JsonProperty]
        public string Id { get; set; }
    }
}
