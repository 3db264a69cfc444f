/*
 * Gross profit filter: All (0), Over (1), Under (2) or Between (3).
 */
namespace Zenlavo.Model.Flags {
    public enum GrossProfitToIncludeFlag {
        All,
        Over,
        Under,
        Between
    }
}
