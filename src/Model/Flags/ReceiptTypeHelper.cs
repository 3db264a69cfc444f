/*
 * Converts receipt types to and from the one-character code stored for them, in both directions.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class ReceiptTypeHelper
    {
        public static string GetReceiptType(ReceiptType inReceiptType)
        {
            // Unknown and any unlisted type give an empty string, which GetReceiptType(string)
            // then reads back as Payment.
            string result = "";

            switch (inReceiptType)
            {
                case ReceiptType.Payment:
                    // Payment is written as a single space, not an empty string; the reverse
                    // lookup accepts both.
                    result = " ";
                    break;
                case ReceiptType.FinanceCharge:
                    result = "F";
                    break;
                case ReceiptType.ARDeduction:
                    result = "P";
                    break;
            }

            return result;
        }

        public static ReceiptType GetReceiptType(string inReceiptType)
        {
            ReceiptType result = ReceiptType.Unknown;

            // Matching is exact and case-sensitive: "f", two spaces or null return Unknown.
            switch (inReceiptType)
            {
                case "":
                case " ":
                    result = ReceiptType.Payment;
                    break;
                case "F":
                    result = ReceiptType.FinanceCharge;
                    break;
                case "P":
                    result = ReceiptType.ARDeduction;
                    break;
            }

            return result;
        }

    }
}
