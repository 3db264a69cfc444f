/*
 * Include, exclude, or keep only percent or partial-billed records; values 0 to 2.
 */
namespace Zenlavo.Model.Flags {
    public enum JobcostPercentBilledFlag {
        IncludePercent_PartialBilled,
        ExcludePercent_PartialBilled,
        Percent_PartialBilledOnly,
    }
}
