/*
 * Pairs the metadata of a displayed column with its optional display order.
 */
namespace Sap.Plc.DataModel.Metadata
{
    public class PropertyMetadataSelectionDisplayDefinition
    {
        public int? DisplayOrder { get; set; }

        public PlcPropertyMetadata DisplayedColumnReference { get; set; }
    }
}
