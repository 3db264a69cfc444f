/*
 * Date source choices: ScheduledFields (0), ActualFields (1) or ServiceDate (2).
 */
namespace Zenlavo.Model.Flags {
    public enum InsDateValue {
        ScheduledFields,
        ActualFields,
        ServiceDate,
    }
}
