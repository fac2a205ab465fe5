/*
 * Holds a filter column Id string together with a PlcPropertyMetadata reference for filtering.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Metadata
{
    public class PropertyMetadataSelectionFilter : ObservableObject
    {
        public string FilterColumnId { get; set; }

        public PlcPropertyMetadata FilterColumnReference { get; set; }
    }
}
