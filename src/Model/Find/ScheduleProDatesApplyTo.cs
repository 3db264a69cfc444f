/*
 * Which record dates a filter applies to: Inserted (0), Updated (1) or Both (2).
 */
namespace Zenlavo.Model.Find {
    public enum ScheduleProDatesApplyTo {
        Inserted,
        Updated,
        Both
    }
}
