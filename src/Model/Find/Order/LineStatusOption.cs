/*
 * Order line filter with values 0 to 3, from All to LaborLinesOnly.
 */
namespace Zenlavo.Model.Find.Order {
    public enum LineStatusOption {
        All,
        AllMaterialLines,
        AtLeastOneMaterialLine,
        LaborLinesOnly
    }
}
