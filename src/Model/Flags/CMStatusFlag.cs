/*
 * Status with Active 0 and Inactive 1; SystemGenerated is fixed at 9.
 */
namespace Zenlavo.Model.Flags {
    public enum CMStatusFlag {
        Active,
        Inactive,
        SystemGenerated = 9,
    }
}
