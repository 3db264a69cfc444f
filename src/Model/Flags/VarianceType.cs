/*
 * Variance kinds; Unknown is zero, so an unset field is Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public enum VarianceType
    {
        Unknown = 0,
        Discrete = 1,
        Percentage = 2,
        Exact = 3
    }
}
