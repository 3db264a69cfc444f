/*
 * Maps NotificationMessageType to two-letter codes and back through two GetMethod overloads chosen
 * by argument type. Unknown is the fallback both ways and is stored as "".
 */
namespace Zenlavo.Model.Flags {
    public static class NotificationMessageHelpers {
        public static NotificationMessageType GetMethod(string value) {
            NotificationMessageType result = NotificationMessageType.Unknown;
            // Matching is exact, with no trimming or case folding, so " EM" or "em" reads as
            // Unknown.
            switch (value) {
                case "IM":
                    result = NotificationMessageType.InterofficeMail;
                    break;
                case "EM":
                    result = NotificationMessageType.Email;
                    break;
                case "TM":
                    result = NotificationMessageType.TextMessage;
                    break;
                case "PU":
                    result = NotificationMessageType.PopUp;
                    break;
                default:
                    result = NotificationMessageType.Unknown;
                    break;
            }
            return result;
        }

        public static string GetMethod(NotificationMessageType value) {
            string result = "";
            // An enum value with no case writes "". The IM, EM and TM codes also form the endings
            // of most codes in NotificationSendToHelpers, such as "CS1EM".
            switch (value) {
                case NotificationMessageType.Unknown:
                    result = "";
                    break;
                case NotificationMessageType.InterofficeMail:
                    result = "IM";
                    break;
                case NotificationMessageType.Email:
                    result = "EM";
                    break;
                case NotificationMessageType.TextMessage:
                    result = "TM";
                    break;
                case NotificationMessageType.PopUp:
                    result = "PU";
                    break;
            }
            return result;
        }
    }
}
