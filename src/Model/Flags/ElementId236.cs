/*
 * Price kinds ListPrice (0) and PromotionalPrice (1), with Unknown at 2.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId236 {
        ListPrice,
        PromotionalPrice,
        Unknown,
    }
}
