/*
 * Three positions, numbered 1 to 3, so zero matches none.
 */
namespace Sap.Plc.DataModel.Enums {
    public enum ItemPosition {
        Before = 1,
        After = 2,
        AsChild = 3
    }
}
