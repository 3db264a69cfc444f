using System.Collections.Generic;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Converts order-line statuses between the one-character database code, the enum and display
    /// text.
    /// </summary>
    public static class OrderLineStatusMethods
    {

        public static string OrderLineStatusToString(this OrderLineStatus orderLineStatus)
        {
            // None is stored as a single space, not an empty string. Readers match on " ", so an
            // empty value would not round-trip.
            string orderLineStatusString = " ";

            switch (orderLineStatus)
            {
                case OrderLineStatus.None:
                    orderLineStatusString = " ";
                    break;
                case OrderLineStatus.GeneratePurchaseOrder:
                    orderLineStatusString = "P";
                    break;
                case OrderLineStatus.OnOrder:
                    orderLineStatusString = "O";
                    break;
                case OrderLineStatus.Cut:
                    orderLineStatusString = "C";
                    break;
                case OrderLineStatus.Reserved:
                    orderLineStatusString = "R";
                    break;
                case OrderLineStatus.Staged:
                    orderLineStatusString = "S";
                    break;
                case OrderLineStatus.Delivered:
                    orderLineStatusString = "D";
                    break;
                case OrderLineStatus.JobCosted:
                    orderLineStatusString = "J";
                    break;
                case OrderLineStatus.Billing:
                    orderLineStatusString = "B";
                    break;
                default:
                    orderLineStatusString = " ";
                    break;
            }

            return orderLineStatusString;

        }

        /// <summary>
        /// Throws on a null string because ToUpper is called first. Case is ignored, so "r" reads
        /// as Reserved.
        /// </summary>
        public static OrderLineStatus StringToOrderLineStatus(string statusString)
        {
            OrderLineStatus orderLineStatus = OrderLineStatus.None;

            switch (statusString.ToUpper())
            {
                case " ":
                // "N" and "G" are accepted as extra inputs but are never written.
                // OrderLineStatusToString emits " " and "P" for these statuses.
                case "N":
                    orderLineStatus = OrderLineStatus.None;
                    break;
                case "G":
                case "P":
                    orderLineStatus = OrderLineStatus.GeneratePurchaseOrder;
                    break;
                case "O":
                    orderLineStatus = OrderLineStatus.OnOrder;
                    break;
                case "C":
                    orderLineStatus = OrderLineStatus.Cut;
                    break;
                case "R":
                    orderLineStatus = OrderLineStatus.Reserved;
                    break;
                case "S":
                    orderLineStatus = OrderLineStatus.Staged;
                    break;
                case "D":
                    orderLineStatus = OrderLineStatus.Delivered;
                    break;
                case "J":
                    orderLineStatus = OrderLineStatus.JobCosted;
                    break;
                case "B":
                    orderLineStatus = OrderLineStatus.Billing;
                    break;
            }

            return orderLineStatus;
        }

        /// <summary>
        /// Builds a SQL IN-style list, for example Reserved and Staged give ('R', 'S'). An empty
        /// list gives an empty string, not "()", so callers must skip the clause. A null list
        /// throws.
        /// </summary>
        public static string ToCommaDelimitedList(List<OrderLineStatus> orderLineStatuses)
        {
            string commaString = "";
            string commaDelimitedSeperator = "";
            if (orderLineStatuses.Count > 0)
            {
                commaString = "(";
                foreach (var orderLineStatus in orderLineStatuses)
                {
                    // The codes are single letters from the fixed table above, so quoting them
                    // needs no escaping.
                    commaString = commaString + commaDelimitedSeperator + "'" + OrderLineStatusMethods.OrderLineStatusToString(orderLineStatus) + "'";
                    commaDelimitedSeperator = ", ";
                }
                commaString += ")";
            }
            return commaString;
        }

        /// <summary>
        /// Uses the same codes as StringToOrderLineStatus. Anything unrecognised, including an
        /// empty string, gives an empty display string, and null throws.
        /// </summary>
        public static string DBStringToDisplayString(string statusString)
        {
            string statusDisplayString = "";

            switch (statusString.ToUpper())
            {
                case " ":
                case "N":
                    statusDisplayString = "NONE";
                    break;
                case "G":
                case "P":
                    statusDisplayString = "GENERATE PO";
                    break;
                case "O":
                    statusDisplayString = "ON ORDER";
                    break;
                case "C":
                    statusDisplayString = "CUT";
                    break;
                case "R":
                    statusDisplayString = "RESERVED";
                    break;
                case "S":
                    statusDisplayString = "STAGED";
                    break;
                case "D":
                    statusDisplayString = "DELIVERED";
                    break;
                case "J":
                    statusDisplayString = "JOB COSTED";
                    break;
                case "B":
                    statusDisplayString = "BILLING";
                    break;
            }

            return statusDisplayString;
        }

    }
}
