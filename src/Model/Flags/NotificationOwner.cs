/*
 * Who owns a notification: SystemGenerated (0, the default), salesperson and worker slots 1 to 8,
 * or ScheduleProSalesperson1 (9).
 */
namespace Zenlavo.Model.Flags {
    public enum NotificationOwner {
        SystemGenerated,
        CustomerSalesperson1,
        CustomerSalesperson2,
        OrderSalesperson1,
        OrderSalesperson2,
        SpecificSalesperson,
        SpecificWorker,
        ScheduleProScheduledBy,
        ScheduleProFollowUp,
        ScheduleProSalesperson1,
    }
}
