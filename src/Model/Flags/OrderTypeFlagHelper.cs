/*
 * Maps text and invoice types to order type flags, picks the lock type for an order type, and
 * answers membership questions about groups of order types. The two GetOrderType overloads fall
 * back differently: the string overload returns Quote, the InvoiceType overload returns Unknown.
 * The Is* predicates are plain equality checks. The grouped predicates treat the combined
 * OrderWebOrder flag as an order, and IsLockableQuoteOrder is the union of the two lockable
 * checks.
 */
using System;
using System.Linq;

using Zenlavo.Locking;

namespace Zenlavo.Model.Flags
{
    public static class OrderTypeFlagHelper
    {
        public static OrderTypeFlag GetOrderType(string which)
        {
            // Null input skips the switch and returns Quote, the same as an unrecognized word.
            OrderTypeFlag orderType = OrderTypeFlag.Quote;

            if (which != null)
            {
                // ToLower makes matching case-insensitive, so "WebOrder" and "weborder" both map
                // to WebOrder; "invoice" is an alias for Order.
                switch (which.ToLower())
                {
                    case "order":
                    case "invoice":
                        orderType = OrderTypeFlag.Order;
                        break;
                    case "weborder":
                        orderType = OrderTypeFlag.WebOrder;
                        break;
                    case "claim":
                        orderType = OrderTypeFlag.Claim;
                        break;
                    case "overage":
                        orderType = OrderTypeFlag.Overage;
                        break;
                    case "bid":
                        orderType = OrderTypeFlag.Bid;
                        break;
                    default:
                        orderType = OrderTypeFlag.Quote;
                        break;
                }
            }

            return orderType;
        }

        /// <summary>
        /// No InvoiceType maps to Bid, and any value without a case below returns Unknown rather
        /// than Quote.
        /// </summary>
        public static OrderTypeFlag GetOrderType(InvoiceType which)
        {
            OrderTypeFlag orderType = OrderTypeFlag.Unknown;

            switch (which)
            {
                case InvoiceType.OriginalInvoice: orderType = OrderTypeFlag.Order; break;
                case InvoiceType.WebOrder: orderType = OrderTypeFlag.WebOrder; break;
                case InvoiceType.Overage: orderType = OrderTypeFlag.Overage; break;
                case InvoiceType.Claim: orderType = OrderTypeFlag.Claim; break;
                case InvoiceType.Quote: orderType = OrderTypeFlag.Quote; break;
            }

            return orderType;
        }

        public static LockType GetLockType(this OrderTypeFlag orderType)
        {
            // Resulting locks: Order, WebOrder, OrderWebOrder and Claim lock the header; Quote
            // locks the quote; Bid locks the estimate. Anything else, such as Overage or Unknown,
            // keeps this Header default.
            LockType lockType = LockType.Header;

            if (OrderTypeFlagHelper.IsOrderWebOrder(orderType) || OrderTypeFlagHelper.IsClaim(orderType))
            {
                // lock the header
                lockType = LockType.Header;
            }
            else if (OrderTypeFlagHelper.IsQuote(orderType))
            {
                // lock the quote
                lockType = LockType.Quote;
            }
            else if (OrderTypeFlagHelper.IsClaim(orderType))
            {
                // lock the claim
                lockType = LockType.Claim;
            }
            else if (orderType == OrderTypeFlag.Bid)
            {
                // lock the estimate
                lockType = LockType.Estimate;
            }

            return lockType;
        }

        public static bool IsOrder(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Order)
            {
                return true;
            }

            return false;
        }

        public static bool IsWebOrder(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.WebOrder)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for the combined OrderWebOrder flag as well as for the two single types.
        /// </summary>
        public static bool IsOrderWebOrder(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Order ||
                orderType == OrderTypeFlag.WebOrder ||
                orderType == OrderTypeFlag.OrderWebOrder)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Same set as IsOrderWebOrder, plus Claim.
        /// </summary>
        public static bool IsOrderWebOrderClaim(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Order ||
                orderType == OrderTypeFlag.WebOrder ||
                orderType == OrderTypeFlag.Claim ||
                orderType == OrderTypeFlag.OrderWebOrder)
            {
                return true;
            }

            return false;
        }
        public static bool IsQuote(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Quote)
            {
                return true;
            }

            return false;
        }

        public static bool IsBid(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Bid)
            {
                return true;
            }

            return false;
        }

        public static bool IsClaim(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Claim)
            {
                return true;
            }

            return false;
        }

        public static bool IsOverage(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Overage)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike IsOrderWebOrderClaim, this set also includes Overage; Quote and Bid return false.
        /// </summary>
        public static bool IsLockableOrder(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Overage ||
                orderType == OrderTypeFlag.Claim ||
                orderType == OrderTypeFlag.Order ||
                orderType == OrderTypeFlag.WebOrder ||
                orderType == OrderTypeFlag.OrderWebOrder)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Quote is the only lockable quote type, so this gives the same answer as IsQuote.
        /// </summary>
        public static bool IsLockableQuote(OrderTypeFlag orderType)
        {
            if (orderType == OrderTypeFlag.Quote)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for every lockable order type and for Quote; Bid and Unknown return false.
        /// </summary>
        public static bool IsLockableQuoteOrder(OrderTypeFlag orderType)
        {
            return OrderTypeFlagHelper.IsLockableOrder(orderType) || OrderTypeFlagHelper.IsLockableQuote(orderType);
        }
    }
}
