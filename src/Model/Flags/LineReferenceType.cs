/*
 * What a line refers to: UnReferenced (1), Products (2) or Inventory (3); Unknown is 0.
 */
namespace Zenlavo.Model.Flags {
    public enum LineReferenceType {
        Unknown,
        UnReferenced,
        Products,
        Inventory
    }
}
