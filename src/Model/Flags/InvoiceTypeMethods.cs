/*
 * Translates an invoice type between its one-letter stored code, its display label and
 * OrderTypeFlag. Quote has no code of its own: it writes " " like OriginalInvoice and shows as
 * "Invoice", so a stored quote reads back as OriginalInvoice. GetOrderType folds OriginalInvoice,
 * AddOn, Overage and CreditMemo into Order, while GetFromOrderType maps Order back only to
 * OriginalInvoice. Those two methods therefore do not round-trip either.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class InvoiceTypeMethods
    {
        public static InvoiceType GetInvoiceType(this string invoiceType)
        {
            InvoiceType result = InvoiceType.OriginalInvoice;
            // Null becomes "" and other input is upper-cased and trimmed, so " c " reads as
            // CreditMemo; blank or unknown codes keep the starting OriginalInvoice.
            invoiceType = invoiceType == null ? "" : invoiceType.ToUpper().Trim();
            switch(invoiceType)
            {
                case "A":
                    result = InvoiceType.AddOn;
                    break;
                case "C":
                    result = InvoiceType.CreditMemo;
                    break;
                case "L":
                    result = InvoiceType.Claim;
                    break;
                case "O":
                    result = InvoiceType.Overage;
                    break;
                case "W":
                    result = InvoiceType.WebOrder;
                    break;
                case " ":
                    result = InvoiceType.OriginalInvoice;
                    break;
            }
            return result;
        }

        public static string GetInvoiceTypeString(this InvoiceType invoiceType)
        {
            // Starting from " " means any enum value without a case below is stored like an
            // original invoice.
            string result = " ";
            switch (invoiceType)
            {
                case InvoiceType.AddOn:
                    result = "A";
                    break;
                case InvoiceType.Claim:
                    result = "L";
                    break;
                case InvoiceType.CreditMemo:
                    result = "C";
                    break;
                case InvoiceType.OriginalInvoice:
                case InvoiceType.Quote:
                    result = " ";
                    break;
                case InvoiceType.Overage:
                    result = "O";
                    break;
                case InvoiceType.WebOrder:
                    result = "W";
                    break;
            }
            return result;
        }

        /// <summary>
        /// This is the order/invoice/quote Type Field
        /// </summary>
        /// <param name="orderType"></param>
        /// <returns></returns>
        public static InvoiceType GetFromOrderType(OrderTypeFlag orderType)
        {
            // The helper checks run in this order and the first true one decides; if none is true,
            // the result stays OriginalInvoice.
            InvoiceType result = InvoiceType.OriginalInvoice;
            if (OrderTypeFlagHelper.IsOrder(orderType)) {
                result = InvoiceType.OriginalInvoice;
            }
            else if (OrderTypeFlagHelper.IsWebOrder(orderType)){
                result = InvoiceType.WebOrder;
            }
            else if (OrderTypeFlagHelper.IsClaim(orderType)) {
                result = InvoiceType.Claim;
            }
            else if (OrderTypeFlagHelper.IsQuote(orderType)) {
                result = InvoiceType.Quote;
            }

            return result;
        }

        /// <summary>
        /// The Orders Extended Temporary Order Type is the Order Type.
        /// </summary>
        /// <param name="invoiceType"></param>
        /// <returns></returns>
        public static OrderTypeFlag GetOrderType(InvoiceType invoiceType)
        {
            // An InvoiceType without a case here maps to OrderTypeFlag.Unknown.
            OrderTypeFlag result = OrderTypeFlag.Unknown;
            switch (invoiceType)
            {
                // CreditMemo and Overage both become Order here, so the order type alone cannot
                // restore them; the code from GetInvoiceTypeString keeps them apart as "C" and
                // "O".
                case InvoiceType.OriginalInvoice:
                case InvoiceType.AddOn:
                case InvoiceType.Overage:
                case InvoiceType.CreditMemo:
                    result = OrderTypeFlag.Order;
                    break;
                case InvoiceType.Claim:
                    result = OrderTypeFlag.Claim;
                    break;
                case InvoiceType.Quote:
                    result = OrderTypeFlag.Quote;
                    break;
                case InvoiceType.WebOrder:
                    result = OrderTypeFlag.WebOrder;
                    break;
            }
            return result;
        }

        public static string GetDisplayString(InvoiceType invoiceType)
        {
            // These labels are for display only; an enum value without a case shows as a single
            // space.
            string result = " ";
            switch (invoiceType)
            {
                case InvoiceType.AddOn:
                    result = "Add On";
                    break;
                case InvoiceType.Claim:
                    result = "Claim";
                    break;
                case InvoiceType.CreditMemo:
                    result = "Credit Memo";
                    break;
                case InvoiceType.OriginalInvoice:
                case InvoiceType.Quote:
                    result = "Invoice";
                    break;
                case InvoiceType.Overage:
                    result = "Overage";
                    break;
                case InvoiceType.WebOrder:
                    result = "Web Order";
                    break;
            }
            return result;
        }

    }
}
