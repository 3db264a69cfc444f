/*
 * Minimum-age buckets, rising from Current (0) to NinetyDaysOrGreater (3).
 */
namespace Zenlavo.Model.Find {
    public enum MiniumnAgeToIncludeType {
        Current,
        ThirtyDaysOrGreater,
        SixtyDaysOrGreater,
        NinetyDaysOrGreater
    }
}
