/*
 * Contact permissions numbered 1 to 4; no member has the value 0, the default.
 */
namespace Zenlavo.Model.Flags {
    public enum CustomerContactType {
        DoNotAllowMailingsOrCalls = 1,
        AllowMailings = 2,
        AllowCalls = 3,
        AllowMailingsAndCalls = 4,
    }
}
