/*
 * Deduction cycle kinds: PayCycle (0), Year (1), HoursWorked (2) or Amount (3).
 */
namespace Zenlavo.Model.Flags {
    public enum DeductionCycle {
        PayCycle,
        Year,
        HoursWorked,
        Amount,
    }
}
