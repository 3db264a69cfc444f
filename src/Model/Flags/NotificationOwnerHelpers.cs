/*
 * Maps who owns a notification to the three-letter code stored for it and back, via two GetOwner
 * overloads. SystemGenerated is the fallback both ways and is stored as "", so null, empty or
 * unknown codes read as SystemGenerated rather than failing. CS1 and CS2 go with the customer
 * salespeople and OS1 and OS2 with the order salespeople. USS and USW go with a specific
 * salesperson or worker, and XSB, XFU and XS1 with the ScheduleProScheduledBy, ScheduleProFollowUp
 * and ScheduleProSalesperson1 owners.
 */
namespace Zenlavo.Model.Flags {
    public static class NotificationOwnerHelpers {
        public static NotificationOwner GetOwner(string value) {
            NotificationOwner result = NotificationOwner.SystemGenerated;
            // Matching is exact and case-sensitive, so "os1" reads as SystemGenerated, not
            // OrderSalesperson1.
            switch (value) {
                case "CS1":
                    result = NotificationOwner.CustomerSalesperson1;
                    break;
                case "CS2":
                    result = NotificationOwner.CustomerSalesperson2;
                    break;
                case "OS1":
                    result = NotificationOwner.OrderSalesperson1;
                    break;
                case "OS2":
                    result = NotificationOwner.OrderSalesperson2;
                    break;
                // USS and USW are the same prefixes used by the specific salesperson and worker
                // send-to codes, such as "USSEM".
                case "USS":
                    result = NotificationOwner.SpecificSalesperson;
                    break;
                case "USW":
                    result = NotificationOwner.SpecificWorker;
                    break;
                case "XSB":
                    result = NotificationOwner.ScheduleProScheduledBy;
                    break;
                case "XFU":
                    result = NotificationOwner.ScheduleProFollowUp;
                    break;
                case "XS1":
                    result = NotificationOwner.ScheduleProSalesperson1;
                    break;
                default:
                    result = NotificationOwner.SystemGenerated;
                    break;
            }
            return result;
        }

        public static string GetOwner(NotificationOwner value) {
            // Both switches must list the same pairs; a member added to the enum without a case
            // here writes "", which reads back as SystemGenerated.
            string result = "";
            switch (value) {
                case NotificationOwner.SystemGenerated:
                    result = "";
                    break;
                case NotificationOwner.CustomerSalesperson1:
                    result = "CS1";
                    break;
                case NotificationOwner.CustomerSalesperson2:
                    result = "CS2";
                    break;
                case NotificationOwner.OrderSalesperson1:
                    result = "OS1";
                    break;
                case NotificationOwner.OrderSalesperson2:
                    result = "OS2";
                    break;
                case NotificationOwner.SpecificSalesperson:
                    result = "USS";
                    break;
                case NotificationOwner.SpecificWorker:
                    result = "USW";
                    break;
                case NotificationOwner.ScheduleProScheduledBy:
                    result = "XSB";
                    break;
                case NotificationOwner.ScheduleProFollowUp:
                    result = "XFU";
                    break;
                case NotificationOwner.ScheduleProSalesperson1:
                    result = "XS1";
                    break;
            }
            return result;
        }
    }
}
