/*
 * Converts a customer's contact preference between the CustomerContactType enum and the fixed
 * phrases stored for it, and answers whether a preference permits mail or calls.
 * FromDatabaseString and ToDatabaseString are inverses for the four phrases below. Both start from
 * the do-not-allow value, so null text, unknown or differently cased text, and any enum value
 * outside the four cases all end up as DoNotAllowMailingsOrCalls. AllowMail and AllowCalls are
 * extension checks on the enum, not on the stored text.
 */
namespace Zenlavo.Model.Flags {
    public static class CustomerContactTypeHelper {
        /// <summary>
        /// These phrases are the stored values and are matched exactly, so editing one makes values
        /// holding the old wording read back as DoNotAllowMailingsOrCalls.
        /// </summary>
        public const string DO_NOT_ALLOW = "Do not allow Mailings or Calls";
        public const string ALLOW_MAILINGS = "Allow Mailings";
        public const string ALLOW_CALLS = "Allow Calls";
        public const string ALLOW_BOTH = "Allow Mailings and Calls";

        public static CustomerContactType FromDatabaseString(string contactType) {
            CustomerContactType result = CustomerContactType.DoNotAllowMailingsOrCalls;
            switch (contactType) {
                case DO_NOT_ALLOW:
                    result = CustomerContactType.DoNotAllowMailingsOrCalls;
                    break;
                case ALLOW_MAILINGS:
                    result = CustomerContactType.AllowMailings;
                    break;
                case ALLOW_CALLS:
                    result = CustomerContactType.AllowCalls;
                    break;
                case ALLOW_BOTH:
                    result = CustomerContactType.AllowMailingsAndCalls;
                    break;
            }
            return result;
        }

        public static string ToDatabaseString(this CustomerContactType conactType) {
            string result = CustomerContactTypeHelper.DO_NOT_ALLOW;
            switch (conactType) {
                case CustomerContactType.DoNotAllowMailingsOrCalls:
                    result = CustomerContactTypeHelper.DO_NOT_ALLOW;
                    break;
                case CustomerContactType.AllowMailings:
                    result = CustomerContactTypeHelper.ALLOW_MAILINGS;
                    break;
                case CustomerContactType.AllowCalls:
                    result = CustomerContactTypeHelper.ALLOW_CALLS;
                    break;
                case CustomerContactType.AllowMailingsAndCalls:
                    result = CustomerContactTypeHelper.ALLOW_BOTH;
                    break;
            }
            return result;
        }

        /// <summary>
        /// AllowMailingsAndCalls passes both this check and AllowCalls; AllowMailings passes only
        /// this one, and DoNotAllowMailingsOrCalls passes neither.
        /// </summary>
        public static bool AllowMail(this CustomerContactType conactType) {
            if ((conactType == CustomerContactType.AllowMailingsAndCalls) || (conactType == CustomerContactType.AllowMailings)) {
                return true;
            }
            return false;
        }

        public static bool AllowCalls(this CustomerContactType conactType) {
            if ((conactType == CustomerContactType.AllowMailingsAndCalls) || (conactType == CustomerContactType.AllowCalls)) {
                return true;
            }
            return false;
        }
    }
}
