/*
 * Four payable search modes numbered 0 to 3, with Standard as the default.
 */
namespace Zenlavo.Model.Find {
    public enum PayableFindType {
        Standard,
        FlagForCheckWriting,
        SupplierOpenAndHold,
        FlaggedPayablesOnly
    }
}
