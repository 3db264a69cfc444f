/*
 * Email kinds with explicit values; Unknown is -1, which leaves SMTP as the zero default.
 */
namespace Zenlavo.Model.Flags {
    public enum EmailType {
        Unknown = -1,
        SMTP = 0,
        LocalOutlook = 1,
        Google = 2,
        Microsoft = 3,
    }
}
