/*
 * Three version choices numbered 0 to 2; Version1 is the default.
 */
namespace Zenlavo.Model.Flags {
    public enum FCB2BVersion {
        Version1,
        Verson2,
        Version3_2,
    }
}
