/*
 * Maps NotificationDestinationType to "I" or "E" and back through two GetDestinationType overloads
 * picked by argument type. Unknown is stored as "". Matching is exact, so null, "", lower-case "i"
 * or any other text reads as Unknown.
 */
namespace Zenlavo.Model.Flags {
    public static class NotificationDestinationTypeHelpers {
        public static NotificationDestinationType GetDestinationType(string value) {
            NotificationDestinationType result = NotificationDestinationType.Unknown;
            switch (value) {
                case "I":
                    result = NotificationDestinationType.Internal;
                    break;
                case "E":
                    result = NotificationDestinationType.External;
                    break;
                default:
                    result = NotificationDestinationType.Unknown;
                    break;
            }
            return result;
        }

        /// <summary>
        /// An enum value without a case keeps the starting "", so it reads back as Unknown.
        /// </summary>
        public static string GetDestinationType(NotificationDestinationType value) {
            string result = "";
            switch (value) {
                case NotificationDestinationType.Unknown:
                    result = "";
                    break;
                case NotificationDestinationType.Internal:
                    result = "I";
                    break;
                case NotificationDestinationType.External:
                    result = "E";
                    break;
            }
            return result;
        }
    }
}
