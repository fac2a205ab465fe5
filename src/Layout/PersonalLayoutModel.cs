/*
 * Layout that adds an observable flag marking whether it is the current one.
 */
namespace Sap.Plc.DataModel.Layout
{
    public class PersonalLayoutModel : LayoutModel
    {
        private bool isCurrent;

        public bool IsCurrent
        {
            get => isCurrent;
            set => Set(ref isCurrent, value);
        }
    }
}
