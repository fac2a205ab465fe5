/*
 * Concrete layout type that adds nothing to the shared layout base.
 */
namespace Sap.Plc.DataModel.Layout
{
    public class CorporateLayoutModel : LayoutModel
    {
    }
}
