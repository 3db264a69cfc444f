/*
 * Measurement kinds from BaseNumber (0) through Volume (14), with Unknown at 15, so the zero
 * default is BaseNumber.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId738 {
        BaseNumber,
        Height,
        LengthMaximum,
        Length,
        Thickness,
        Width,
        WidthMaximum,
        Weight,
        Coverage,
        FaceWeight,
        PatternLength,
        PatterWidth,
        ShippingWeight,
        SellingUnit,
        Volume,
        Unknown,
    }
}
