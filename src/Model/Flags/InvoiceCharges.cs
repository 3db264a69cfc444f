/*
 * Invoice charge kinds from Ship (0) through Recycling (7), with Unknown last at 8.
 */
namespace Zenlavo.Model.Flags {
    public enum InvoiceCharges {
        Ship,
        Delivery,
        Fuel,
        Tax,
        SpecialFinish,
        Pallet,
        Advertising,
        Recycling,
        Unknown
    }
}
