/*
 * Temporary-line filter: NoTemporary (0), TemporaryOnly (1) or All (2).
 */
namespace Zenlavo.Model.Find {
    public enum ScheduleProTemporaryLines {
        NoTemporary,
        TemporaryOnly,
        All
    }
}
