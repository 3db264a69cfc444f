/*
 * Lists query comparison kinds, with None as the zero default.
 */
namespace Zenlavo.Model.Query
{
    public enum QueryOperation
    {
        None = 0,
        Equals = 1,
        NotEquals = 2,
        LessThan = 3,
        GreaterThan = 4,
        Exact = 5
    }
}
