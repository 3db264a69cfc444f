/*
 * Symbolic date choices numbered 0 to 7; NoDate is the zero default.
 */
namespace Zenlavo.Model.Flags {
    public enum DateFlag {
        NoDate,
        Today,
        MinZenlavoDate,
        MaxZenlavoDate,
        FirstDayOfMonth,
        FirstDayOfNextMonth,
        StartQuarter,
        EndQuarter,
    }
}
