/*
 * Terminal kinds, explicitly numbered 0 and 1.
 */
namespace Zenlavo.Model.Flags {
    public enum CreditCardTerminalType {
        Bolt = 0,
        Clover = 1,
    }
}
