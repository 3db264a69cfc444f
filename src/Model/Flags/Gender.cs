/*
 * Gender values, with Unspecified as the zero default.
 */
namespace Zenlavo.Model.Flags {
    public enum Gender {
        Unspecified,
        Male,
        Female,
    }
}
