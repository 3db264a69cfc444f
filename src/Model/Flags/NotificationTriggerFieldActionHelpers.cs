/*
 * Translates notification trigger codes between their short string form and the
 * NotificationTriggerFieldAction enum, in both directions. The two GetTriggerFieldAction overloads
 * are mirror tables: each listed code maps to one enum member and back, so "R0O0" parses to
 * OrderLineReservedFromOnOrder and formats back to "R0O0". Anything not in the table becomes
 * NoTriggerFieldAction on parsing, and NoTriggerFieldAction formats as an empty string, so unknown
 * codes do not survive a round trip.
 */
namespace Zenlavo.Model.Flags
{
    public static class NotificationTriggerFieldActionHelpers
    {
        #region Get Notification Trigger Field Action

        /// <summary>
        /// Parses a trigger code by exact, case-sensitive match, so "lead", or "R0" with a trailing
        /// space, falls through to NoTriggerFieldAction. A null value also reaches the default
        /// branch, because a C# switch on a null string matches none of the constant cases.
        /// </summary>
        public static NotificationTriggerFieldAction GetTriggerFieldAction(string value)
        {
            NotificationTriggerFieldAction triggerFieldAction = NotificationTriggerFieldAction.NoTriggerFieldAction;

            switch (value)
            {
                case "LEAD":
                    triggerFieldAction = NotificationTriggerFieldAction.Lead;
                    break;
                case "P0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineGenPO;
                    break;
                case "O0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineOnOrder;
                    break;
                case "R1":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineRequested;
                    break;
                case "R0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineReserved;
                    break;
                // "R0O0" is matched as one whole string, not as "R0" followed by "O0"; any longer
                // combined code needs its own case.
                case "R0O0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineReservedFromOnOrder;
                    break;
                case "C0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineCut;
                    break;
                case "S0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineStaged;
                    break;
                case "D0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineDelivered;
                    break;
                case "R2":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineInTransit;
                    break;
                case "J0":
                    triggerFieldAction = NotificationTriggerFieldAction.OrderLineJobCosted;
                    break;
                default:
                    triggerFieldAction = NotificationTriggerFieldAction.NoTriggerFieldAction;
                    break;
            }

            return triggerFieldAction;
        }

        /// <summary>
        /// Formats an action back to its code. When a member is added, both overloads need a
        /// matching case or the round trip breaks. An enum value with no case here, including an
        /// out-of-range integer cast to the enum, keeps the initial empty string, the same result
        /// NoTriggerFieldAction gives.
        /// </summary>
        public static string GetTriggerFieldAction(NotificationTriggerFieldAction value)
        {
            string triggerFieldAction = "";

            switch (value)
            {
                case NotificationTriggerFieldAction.NoTriggerFieldAction:
                    triggerFieldAction = "";
                    break;
                case NotificationTriggerFieldAction.Lead:
                    triggerFieldAction = "LEAD";
                    break;
                case NotificationTriggerFieldAction.OrderLineGenPO:
                    triggerFieldAction = "P0";
                    break;
                case NotificationTriggerFieldAction.OrderLineOnOrder:
                    triggerFieldAction = "O0";
                    break;
                case NotificationTriggerFieldAction.OrderLineRequested:
                    triggerFieldAction = "R1";
                    break;
                case NotificationTriggerFieldAction.OrderLineReserved:
                    triggerFieldAction = "R0";
                    break;
                case NotificationTriggerFieldAction.OrderLineReservedFromOnOrder:
                    triggerFieldAction = "R0O0";
                    break;
                case NotificationTriggerFieldAction.OrderLineCut:
                    triggerFieldAction = "C0";
                    break;
                case NotificationTriggerFieldAction.OrderLineStaged:
                    triggerFieldAction = "S0";
                    break;
                case NotificationTriggerFieldAction.OrderLineDelivered:
                    triggerFieldAction = "D0";
                    break;
                case NotificationTriggerFieldAction.OrderLineInTransit:
                    triggerFieldAction = "R2";
                    break;
                case NotificationTriggerFieldAction.OrderLineJobCosted:
                    triggerFieldAction = "J0";
                    break;
            }

            return triggerFieldAction;
        }

        #endregion
    }
}
