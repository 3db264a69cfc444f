/*
 * Depot choice: Primary is 1 and Secondary is 2; Blank is another name for Unknown (0).
 */
namespace Zenlavo.Model.Flags {
    public enum DefaultDepot {
        Unknown,
        Primary,
        Secondary,
        Blank = Unknown,
    }
}
