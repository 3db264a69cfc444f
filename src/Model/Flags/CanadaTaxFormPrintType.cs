/*
 * Two print layouts for the Canada tax form, explicitly numbered 0 and 1.
 */
namespace Zenlavo.Model.Flags {
    public enum CanadaTaxFormPrintType {
        OneFormWithAccountNumber = 0,
        TwoFormsNoAccountNumber = 1,
    }
}
