/*
 * Turns a LockType value into one of three other forms: an order category, a short key string, or
 * a readable label. Each method is a standalone static extension that switches on the value and
 * keeps no state, so they can be called in any order. Header and Order give the same result in all
 * three methods. Values with no case of their own fall back to Unknown (OrderTypeFlag.Unknown for
 * the order category).
 */
using Zenlavo.Model.Flags;

namespace Zenlavo.Locking
{
    public static class LockTypeExtension
    {
        /// <summary>
        /// Only Quote, Header, Order, Estimate and Claim map to an order category; every other lock
        /// type, such as Item or PO, returns the OrderTypeFlag.Unknown it starts with, because no
        /// case assigns it.
        /// </summary>
        public static OrderTypeFlag GetOrderType(this LockType lockType)
        {
            // This starting value is the result for any lock type the switch below does not list.
            OrderTypeFlag orderType = OrderTypeFlag.Unknown;

            switch (lockType)
            {
                case LockType.Quote:
                    orderType = OrderTypeFlag.Quote;
                    break;

                // Header shares the Order case, so a header lock and an order lock resolve to the
                // same order category.
                case LockType.Header:
                case LockType.Order:
                    orderType = OrderTypeFlag.Order;
                    break;

                // Estimate maps to the Bid flag rather than to a flag of its own name.
                case LockType.Estimate:
                    orderType = OrderTypeFlag.Bid;
                    break;

                case LockType.Claim:
                    orderType = OrderTypeFlag.Claim; 
                    break;
            }

            return orderType;
        }

        /// <summary>
        /// Returns a short key for each lock type with one switch case per member; most keys are
        /// the member name unchanged, but a few differ, so do not assume the key equals the enum
        /// name.
        /// </summary>
        public static string ToLockString(this LockType lockType)
        {
            // The empty string is never returned, because the default case below assigns a value
            // for every input.
            string rtnStr = "";

            switch (lockType)
            {
                case LockType.Quote:
                    rtnStr = "Quote";
                    break;

                case LockType.Header:
                case LockType.Order:
                    rtnStr = "Order";
                    break;

                case LockType.Claim:
                    rtnStr = "Claim";
                    break;

                case LockType.Item:
                    rtnStr = "Item";
                    break;

                case LockType.Roll:
                    rtnStr = "Roll";
                    break;

                case LockType.SPJob:
                    rtnStr = "SPJob";
                    break;

                case LockType.Dept:
                    rtnStr = "Dept";
                    break;

                case LockType.PO:
                    rtnStr = "PO";
                    break;
                
                case LockType.CheckReg:
                    rtnStr = "CheckReg";
                    break;

                case LockType.Estimate:
                    rtnStr = "Estimate";
                    break;

                // The key is shortened here: APFlagging gives "APFlag".
                case LockType.APFlagging:
                    rtnStr = "APFlag";
                    break;

                // The leading letter of the member name is dropped: YHomeBuyer gives "HomeBuyer".
                case LockType.YHomeBuyer:
                    rtnStr = "HomeBuyer";
                    break;

                case LockType.VProject:
                    rtnStr = "NHMSProject";
                    break;

                case LockType.PriceUpdate:
                    rtnStr = "PriceUpdate";
                    break;

                case LockType.AP:
                    rtnStr = "AP";
                    break;

                case LockType.InsMProd:
                    rtnStr = "InsMProd";
                    break;

                case LockType.UpdateCost:
                    rtnStr = "UpdateCost";
                    break;

                case LockType.CheckRun:
                    rtnStr = "CheckRun";
                    break;

                case LockType.Employee:
                    rtnStr = "Employee";
                    break;

                case LockType.Customer:
                    rtnStr = "Customer";
                    break;

                case LockType.TaxForm:
                    rtnStr = "TaxForm";
                    break;

                case LockType.TaxFormAP:
                    rtnStr = "TaxFormAP";
                    break;

                // Unknown, and any value with no case of its own (for example an integer cast to
                // LockType that matches no member), returns "Unknown".
                case LockType.Unknown:
                default:
                    rtnStr = "Unknown";
                    break;
            }

            return rtnStr;
        }

        /// <summary>
        /// Returns a spaced, longer label for each lock type; unlike the key strings, labels cannot
        /// be mapped back to one type, since Header and Order both give "Order" and APFlagging and
        /// AP both give "Accounts Payable".
        /// </summary>
        public static string ToDisplayString(this LockType lockType)
        {
            string rtnStr = "";

            switch (lockType)
            {
                case LockType.Quote:
                    rtnStr = "Quote";
                    break;

                case LockType.Header:
                case LockType.Order:
                    rtnStr = "Order";
                    break;

                case LockType.Claim:
                    rtnStr = "Claim";
                    break;

                case LockType.Item:
                    rtnStr = "Item";
                    break;

                case LockType.Roll:
                    rtnStr = "Roll";
                    break;

                case LockType.SPJob:
                    rtnStr = "SP Job";
                    break;

                case LockType.Dept:
                    rtnStr = "Deptartment";
                    break;

                case LockType.PO:
                    rtnStr = "Purchase Order";
                    break;

                case LockType.CheckReg:
                    rtnStr = "Check File";
                    break;

                case LockType.Estimate:
                    rtnStr = "BidPro Estimate";
                    break;

                // Shares its label with LockType.AP below, so the label alone does not tell the
                // two apart.
                case LockType.APFlagging:
                    rtnStr = "Accounts Payable";
                    break;

                case LockType.YHomeBuyer:
                    rtnStr = "Home Buyer";
                    break;

                case LockType.VProject:
                    rtnStr = "NHMS Project";
                    break;

                case LockType.PriceUpdate:
                    rtnStr = "Price Update";
                    break;

                case LockType.AP:
                    rtnStr = "Accounts Payable";
                    break;

                case LockType.InsMProd:
                    rtnStr = "Products";
                    break;

                case LockType.UpdateCost:
                    rtnStr = "Update Cost";
                    break;

                case LockType.CheckRun:
                    rtnStr = "Check Run";
                    break;

                case LockType.Employee:
                    rtnStr = "Employee";
                    break;

                case LockType.Customer:
                    rtnStr = "Customer";
                    break;

                case LockType.TaxForm:
                    rtnStr = "Tax Form";
                    break;

                case LockType.TaxFormAP:
                    rtnStr = "Tax Form AP";
                    break;

                // Same fallback as ToLockString: unlisted or out-of-range values produce
                // "Unknown".
                case LockType.Unknown:
                default:
                    rtnStr = "Unknown";
                    break;
            }

            return rtnStr;
        }
    }
}
