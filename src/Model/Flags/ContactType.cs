/*
 * Contact source kinds, explicitly numbered 0 to 2; Unknown is 0.
 */
namespace Zenlavo.Model.Flags {
    public enum ContactType {
        Unknown = 0,
        Google = 1,
        Microsoft = 2,
    }
}
