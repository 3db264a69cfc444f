/*
 * Size display modes fixed at 2 and 3; the zero default names no member.
 */
namespace Zenlavo.Model.Flags {
    public enum ItemProductSizeDisplay {
        FeetInches = 2,
        AsEntered = 3,
    }
}
