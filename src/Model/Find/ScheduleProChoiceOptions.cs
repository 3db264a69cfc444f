/*
 * Filter answer No (0), Yes (1), DontKnow (2), or All (3) to skip the check.
 */
namespace Zenlavo.Model.Find {
    public enum ScheduleProChoiceOptions {
        No,
        Yes,
        DontKnow,
        All
    }
}
