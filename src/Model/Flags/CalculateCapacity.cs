/*
 * Capacity calculation modes: Manual (0), Automatic (1) or CapacityPerDay (2).
 */
namespace Zenlavo.Model.Flags {
    public enum CalculateCapacity {
        Manual,
        Automatic,
        CapacityPerDay,
    }
}
