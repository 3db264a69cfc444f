/*
 * Purchase order setting: Off (0), PO4010 (1) or PO7050 (2).
 */
namespace Zenlavo.Model.Flags {

    public enum ECommPurchaseOrder {
        Off,
        PO4010,
        PO7050,
    }
}
