/*
 * Cost basis: Roll (0), Cut (1) or Unit (2).
 */
namespace Zenlavo.Model.Flags {
    public enum CostTypeFlag {
        Roll,
        Cut,
        Unit
    }
}
