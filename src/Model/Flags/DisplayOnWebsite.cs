/*
 * Website display level: DoNotDisplay (0), DisplayWithoutStock (1) or DisplayWithStock (2).
 */
namespace Zenlavo.Model.Flags {
    public enum DisplayOnWebsite {
        DoNotDisplay,
        DisplayWithoutStock,
        DisplayWithStock,
    }
}
