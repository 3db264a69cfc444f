/*
 * Description kinds 0 to 2, with Unknown placed last at 3.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId363 {
        ProductSpecification,
        PrimaryObservation,
        SecondaryObservation,
        Unknown,
    }
}
