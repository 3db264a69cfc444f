/*
 * Reference kinds Division (0), GroupNumber (1) and AssociatedProduct (2), then Unknown (3).
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId128 {
        Division,
        GroupNumber,
        AssociatedProduct,
        Unknown,
    }
}
