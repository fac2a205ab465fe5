/*
 * Observable column entry of a layout that ties property metadata to an optional costing sheet row
 * id or cost component id, plus a width. Every setter goes through the base Set helper.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Metadata;
using System;

namespace Sap.Plc.DataModel.Layout
{
    public class LayoutColumnModel : ObservableObject, ICloneable
    {
        public PlcPropertyMetadata MetaData
        {
            get => metaData;
            set => Set(ref metaData, value);
        }

        public string CostingSheetRowId
        {
            get => costingSheetRowId;
            set => Set(ref costingSheetRowId, value);
        }

        public int? CostComponentId
        {
            get => costComponentId;
            set => Set(ref costComponentId, value);
        }

        public int Width
        {
            get => width;
            set
            {
                // Negative widths are ignored rather than rejected: setting -5 keeps the previous
                // width.
                if(value >= 0)
                    Set(ref width, value);
            }
        }

        public object Clone()
        {
            // Shallow copy, so the clone shares the same MetaData instance.
            return MemberwiseClone();
        }

        private PlcPropertyMetadata metaData;
        private string costingSheetRowId;
        private int? costComponentId;
        private int width;
    }
}
