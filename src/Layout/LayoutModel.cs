/*
 * Abstract base for named layouts with an id, a list of columns and a list of hidden side panel
 * fields.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Layout
{
    public abstract class LayoutModel : ObservableObject
    {
        private long id;
        private string name;

        public long Id
        {
            get => id;
            set => Set(ref id, value);
        }

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        /// <summary>
        /// Each collection is created once and exposed without a setter, so callers can change its
        /// contents but cannot replace it.
        /// </summary>
        public ObservableCollectionExtension<LayoutColumnModel> Columns => columns;

        public ObservableCollectionExtension<LayoutSidePanelFieldModel> HiddenFields => hiddenFields;

        /// <summary>
        /// Shared value -1, reachable from every layout type through this base.
        /// </summary>
        public static long UndefinedId = -1;

        private readonly ObservableCollectionExtension<LayoutColumnModel> columns = new ObservableCollectionExtension<LayoutColumnModel>();
        private readonly ObservableCollectionExtension<LayoutSidePanelFieldModel> hiddenFields = new ObservableCollectionExtension<LayoutSidePanelFieldModel>();

    }
}
