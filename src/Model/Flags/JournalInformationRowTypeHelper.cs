/*
 * Converts a journal information row type to and from the JournalInformationRowType enum. It reads
 * from text or from an integer code, and writes back to text. Reading text accepts short aliases
 * as well as full names. Writing always emits the full name, or "SUB" for SubCodeInventory. The
 * integer codes 1 to 8 follow the enum order shown here, and nothing converts the enum back to an
 * integer.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class JournalInformationRowTypeHelper
    {
        public static JournalInformationRowType Get(string inValue)
        {
            JournalInformationRowType result = JournalInformationRowType.Unknown;

            // Matching is exact and case-sensitive. "ar", "Journal " with a trailing space, or
            // null all fall through to Unknown.
            switch(inValue)
            {
                case "Journal":
                    result = JournalInformationRowType.Journal;
                    break;
                case "Accounts Receivable":
                    result = JournalInformationRowType.AccountsReceivable;
                    break;
                // "AR" and "A/R" are aliases for "Accounts Receivable". Written back, they become
                // the long form, so a value read as "AR" is stored again as "Accounts Receivable".
                case "AR":
                    result = JournalInformationRowType.AccountsReceivable;
                    break;
                case "A/R":
                    result = JournalInformationRowType.AccountsReceivable;
                    break;
                case "Customer Deposit":
                    result = JournalInformationRowType.CustomerDeposit;
                    break;
                // "CD" is an alias for "Customer Deposit" and is likewise written back in the long
                // form.
                case "CD":
                    result = JournalInformationRowType.CustomerDeposit;
                    break;
                case "Sales":
                    result = JournalInformationRowType.Sales;
                    break;
                case "Bank":
                    result = JournalInformationRowType.Bank;
                    break;
                case "Discount":
                    result = JournalInformationRowType.Discount;
                    break;
                case "Tax":
                    result = JournalInformationRowType.Tax;
                    break;
                // SubCodeInventory is known only by "SUB", in both directions.
                case "SUB":
                    result = JournalInformationRowType.SubCodeInventory;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unknown and unlisted values become the text "Unknown". That text matches no case in
        /// Get(string), so it reads back as Unknown, and the round trip holds.
        /// </summary>
        public static string Get(JournalInformationRowType inValue)
        {
            string result = "";

            switch(inValue)
            {
                case JournalInformationRowType.Journal:
                    result = "Journal";
                    break;
                case JournalInformationRowType.AccountsReceivable:
                    result = "Accounts Receivable";
                    break;
                case JournalInformationRowType.CustomerDeposit:
                    result = "Customer Deposit";
                    break;
                case JournalInformationRowType.Sales:
                    result = "Sales";
                    break;
                case JournalInformationRowType.Bank:
                    result = "Bank";
                    break;
                case JournalInformationRowType.Discount:
                    result = "Discount";
                    break;
                case JournalInformationRowType.Tax:
                    result = "Tax";
                    break;
                case JournalInformationRowType.SubCodeInventory:
                    result = "SUB";
                    break;
                default:
                    result = "Unknown";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 0, negative numbers and anything above 8 give Unknown. For example, 5 gives Bank.
        /// </summary>
        public static JournalInformationRowType Get(int inValue)
        {
            JournalInformationRowType result = JournalInformationRowType.Unknown;

            switch(inValue)
            {
                case 1:
                    result = JournalInformationRowType.Journal;
                    break;
                case 2:
                    result = JournalInformationRowType.AccountsReceivable;
                    break;
                case 3:
                    result = JournalInformationRowType.CustomerDeposit;
                    break;
                case 4:
                    result = JournalInformationRowType.Sales;
                    break;
                case 5:
                    result = JournalInformationRowType.Bank;
                    break;
                case 6:
                    result = JournalInformationRowType.Discount;
                    break;
                case 7:
                    result = JournalInformationRowType.Tax;
                    break;
                case 8:
                    result = JournalInformationRowType.SubCodeInventory;
                    break;
            }

            return result;
        }
    }
}
