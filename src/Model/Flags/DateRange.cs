/*
 * Symbolic date points and spans numbered 0 to 15, from Today (0, the default) through
 * ZenlavoMinToMaxDate (15); single dates and ranges share one numbering.
 */
namespace Zenlavo.Model.Flags {
    public enum DateRange {
        Today,
        StartMonth,
        EndMonth,
        StartMonthToToday,
        TodayToEndOfMonth,
        StartQuarter,
        EndQuarter,
        StartQuarterToToday,
        TodayToEndQuarter,
        StartYearToToday,
        TodayToEndYear,
        ZenlavoMinDate,
        ZenlavoMaxDate,
        ZenlavoMinDateToToday,
        TodayToZenlavoMaxDate,
        ZenlavoMinToMaxDate,
    }
}
