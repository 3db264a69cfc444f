/*
 * Maps the field that triggers a notification to the upper-case code stored for it and back,
 * through two GetTriggerField overloads chosen by argument type. NoTriggerField is the fallback
 * both ways and is stored as "", so null, empty, lower-case or unknown codes read as
 * NoTriggerField. Several codes differ from the enum names, so they must be copied exactly when a
 * member is added or renamed.
 */
namespace Zenlavo.Model.Flags {
    public static class NotificationTriggerFieldHelpers {
        public static NotificationTriggerField GetTriggerField(string value) {
            NotificationTriggerField result = NotificationTriggerField.NoTriggerField;
            // Matching is exact and case-sensitive, so "renewaldate" reads as NoTriggerField.
            switch (value) {
                case "RENEWALDATE":
                    result = NotificationTriggerField.CustomerRenewalDate;
                    break;
                case "TAXEXPIREDATE":
                    result = NotificationTriggerField.CustomerTaxExpireDate;
                    break;
                case "MEASUREDATE":
                    result = NotificationTriggerField.OrderMeasureDate;
                    break;
                // "PROM_DATE" is the code for OrderEstDelDate and "DEL_DATE" the code for
                // OrderDeliveredDate; these two use underscores where the others run words
                // together.
                case "PROM_DATE":
                    result = NotificationTriggerField.OrderEstDelDate;
                    break;
                case "DEL_DATE":
                    result = NotificationTriggerField.OrderDeliveredDate;
                    break;
                // STATUS is the only code without DATE in it, and it maps to OrderLineStatus.
                case "STATUS":
                    result = NotificationTriggerField.OrderLineStatus;
                    break;
                case "SCHSTARTDATE":
                    result = NotificationTriggerField.ScheduleProScheduledStartDate;
                    break;
                // The end dates use COMP in their codes: "SCHCOMPDATE" is
                // ScheduleProScheduledEndDate and "ACTUALCOMPDATE" is ScheduleProActualEndDate.
                case "SCHCOMPDATE":
                    result = NotificationTriggerField.ScheduleProScheduledEndDate;
                    break;
                case "ACTUALSTARTDATE":
                    result = NotificationTriggerField.ScheduleProActualStartDate;
                    break;
                case "ACTUALCOMPDATE":
                    result = NotificationTriggerField.ScheduleProActualEndDate;
                    break;
                default:
                    result = NotificationTriggerField.NoTriggerField;
                    break;
            }
            return result;
        }

        public static string GetTriggerField(NotificationTriggerField value) {
            // A member with no case keeps the starting "", which reads back as NoTriggerField.
            string result = "";
            switch (value) {
                case NotificationTriggerField.NoTriggerField:
                    result = "";
                    break;
                case NotificationTriggerField.CustomerRenewalDate:
                    result = "RENEWALDATE";
                    break;
                case NotificationTriggerField.CustomerTaxExpireDate:
                    result = "TAXEXPIREDATE";
                    break;
                case NotificationTriggerField.OrderMeasureDate:
                    result = "MEASUREDATE";
                    break;
                case NotificationTriggerField.OrderEstDelDate:
                    result = "PROM_DATE";
                    break;
                case NotificationTriggerField.OrderDeliveredDate:
                    result = "DEL_DATE";
                    break;
                case NotificationTriggerField.OrderLineStatus:
                    result = "STATUS";
                    break;
                case NotificationTriggerField.ScheduleProScheduledStartDate:
                    result = "SCHSTARTDATE";
                    break;
                case NotificationTriggerField.ScheduleProScheduledEndDate:
                    result = "SCHCOMPDATE";
                    break;
                case NotificationTriggerField.ScheduleProActualStartDate:
                    result = "ACTUALSTARTDATE";
                    break;
                case NotificationTriggerField.ScheduleProActualEndDate:
                    result = "ACTUALCOMPDATE";
                    break;
            }
            return result;
        }
    }
}
