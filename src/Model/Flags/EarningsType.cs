/*
 * Earnings kinds 0 to 8; None is the default, and YouSpecify is 1.
 */
namespace Zenlavo.Model.Flags {
    public enum EarningsType {
        None,
        YouSpecify,
        RegularHours,
        OvertimeHours,
        DoubletimeHours,
        SickHours,
        VacationDays,
        HolidayDays,
        OtherLeave,
    }
}
