/*
 * Bill, Book and JobCost are 0 to 2, and their reversals UnBill, UnBook and UnJobCost are 3 to 5;
 * PreJobCost is 6.
 */
namespace Zenlavo.Model.Flags {
    public enum JobCostAction {
        Bill,
        Book,
        JobCost,
        UnBill,
        UnBook,
        UnJobCost,
        PreJobCost
    }
}
