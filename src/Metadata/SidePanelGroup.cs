/*
 * Holds a side panel group's id, display order and resource key, and remembers the first display
 * order ever set so it can be restored.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Metadata
{
    public class SidePanelGroup : ObservableObject
    {
        private int? originalDisplayOrder;
        
        private int displayOrder;

        #region Properties

        public long Id { get; set; }

        [System.Obsolete]
        public string Description { get; set; }

        public int DisplayOrder
        {
            get => displayOrder;
            set
            {
                displayOrder = value;
                
                // Only the first assignment is kept: setting 3 and then 5 leaves 3 as the
                // original.
                if (!originalDisplayOrder.HasValue)
                {
                    originalDisplayOrder = displayOrder;
                }
            }
        }

        public string ResourceKeyGroupDescription { get; set; }

        #endregion Properties
        
        public void ResetToOriginalValue()
        {
            if (originalDisplayOrder != null)
            {
                // Writes the field directly, which bypasses the setter and its capture of the
                // first value; if DisplayOrder was never set, nothing changes.
                displayOrder = (int)originalDisplayOrder;
            }
        }
    }
}
