/*
 * Whether a forced match is made at color or product level.
 */
namespace Zenlavo.Model.Common
{
    public enum ForceMatchType
    {
        ColorLevel,
        ProductLevel,
    }
}
