/*
 * Converts the add-comm order type between its stored code and AddCommOrderType: the empty string
 * is Order, "Q" is Quote and "U" is Customer.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class AddCommOrderTypeHelper
    {
        public static AddCommOrderType Get(string inValue)
        {
            AddCommOrderType orderType = AddCommOrderType.Unknown;

            // Null and whitespace-only input become the empty string, so they read as Order.
            // Padded codes are not trimmed, so " Q" gives Unknown, and so does lowercase "q".
            if (string.IsNullOrWhiteSpace(inValue)) inValue = "";
            switch (inValue)
            {
                case "":
                    orderType = AddCommOrderType.Order;
                    break;
                case "Q":
                    orderType = AddCommOrderType.Quote;
                    break;
                case "U":
                    orderType = AddCommOrderType.Customer;
                    break;
                default:
                    orderType = AddCommOrderType.Unknown;
                    break;
            }

            return orderType;
        }

        public static string Get(AddCommOrderType inOT)
        {
            string retVal = "";

            // Unknown and any unlisted member fall through the switch and give the empty string.
            switch (inOT)
            {
                case AddCommOrderType.Order:
                    retVal = "";
                    break;
                case AddCommOrderType.Quote:
                    retVal = "Q";
                    break;
                case AddCommOrderType.Customer:
                    retVal = "U";
                    break;
            }

            return retVal;
        }
    }
}
