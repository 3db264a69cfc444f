/*
 * Deduction kinds from None (0) through FSLoan (9); the four Loan members take values 6 to 9.
 */
namespace Zenlavo.Model.Flags {
    public enum MiscDeductionType {
        None,
        YouSpecify,
        Personal,
        AccountsReceivable,
        ClearDeductionLine,
        ExtraWithholding,
        HelpLoan,
        SSLLoan,
        TSLLoan,
        FSLoan,
    }
}
