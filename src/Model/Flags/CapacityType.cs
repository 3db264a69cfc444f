/*
 * Capacity measures: QtyAvailable (0), CrewsAvailable (1) or WallCap (2).
 */
namespace Zenlavo.Model.Flags {
    public enum CapacityType {
        QtyAvailable,
        CrewsAvailable,
        WallCap,
    }
}
