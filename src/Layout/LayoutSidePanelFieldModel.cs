/*
 * Observable wrapper around one property's metadata, used by layouts as a hidden field entry.
 * Clone returns a shallow copy that shares the same metadata.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Metadata;
using System;

namespace Sap.Plc.DataModel.Layout
{
    public class LayoutSidePanelFieldModel : ObservableObject, ICloneable
    {
        public PlcPropertyMetadata MetaData
        {
            get => metaData;
            set => Set(ref metaData, value);
        }

        private PlcPropertyMetadata metaData;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
