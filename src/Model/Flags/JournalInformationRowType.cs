/*
 * Journal row categories from Unknown (0) through SubCodeInventory (8), numbered implicitly.
 */
namespace Zenlavo.Model.Flags {
    public enum JournalInformationRowType {
        Unknown,
        Journal,
        AccountsReceivable,
        CustomerDeposit,
        Sales,
        Bank,
        Discount,
        Tax,
        SubCodeInventory
    }
}
