/*
 * SchedulePro search contexts with implicit values 0 to 10; TotalsTrackingReports is set apart at
 * 101, so values 11 to 100 name no member.
 */
namespace Zenlavo.Model.Find {
    public enum ScheduleProFindType {
        JobsBrowse,
        CreateProviderRecords,
        WeeklyGrid,
        QuickSchedule,
        ReportsDaily,
        DailyGrid,
        QuickEdit,
        SummaryReports,
        WeeklyReports,
        CrewReports,
        TotalsReports,
        TotalsTrackingReports = 101,
    }
}
