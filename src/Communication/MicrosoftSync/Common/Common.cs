/*
 * Enums shared by the sync code for body type, weekday, importance, sensitivity, recurrence
 * pattern, recurrence range and week index.
 */
namespace Zenlavo.Communication.MicrosoftSync.Common
{
    public enum BodyType
    {
        Text,
        HTML,
    }

    /// <summary>
    /// Inside this namespace, this DayOfWeek hides System.DayOfWeek. Its values match that type:
    /// Sunday is 0 and Saturday is 6.
    /// </summary>
    public enum DayOfWeek
    {
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
    }

    public enum Importance
    {
        Low,
        Normal,
        High,
    }

    public enum RecurrencePatternType
    {
        Daily,
        Weekly,
        AbsoluteMonthly,
        RelativeMonthly,
        AbsoluteYearly,
        RelativeYearly,
    }

    public enum RecurrenceRangeType
    {
        EndDate,
        NoEnd,
        Numbered,
    }

    public enum Sensitivity
    {
        Normal,
        Personal,
        Private,
        Confidential,
    }

    public enum WeekIndex
    {
        First,
        Second,
        Third,
        Fourth,
        Last,
    }
}
