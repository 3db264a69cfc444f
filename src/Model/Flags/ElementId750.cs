/*
 * Text description kinds from ExpandedProductDescription (0) to AbbreviatedColorName (11), with
 * Unknown at 12, so an unset value reads as ExpandedProductDescription.
 */
namespace Zenlavo.Model.Flags {
    public enum ElementId750 {
        ExpandedProductDescription,
        PatternDescription,
        CollectionName,
        LabelName,
        WarrantyDescription,
        MaterialClassification,
        PrimaryComponent,
        TradeName,
        Color,
        ColorDescription,
        ColorGroup,
        AbbreviatedColorName,
        Unknown,
    }
}
