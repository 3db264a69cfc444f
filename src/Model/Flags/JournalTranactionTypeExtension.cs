/*
 * Converts between the journal transaction type enum and its one-letter database code, in both
 * directions.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class JournalTranactionTypeExtension
    {
        public static string FromFlag(this JournalTranactionType journalTranactionType)
        {
            // Any value other than Debit or Credit, including Unknown, gives an empty string.
            string result = "";

            switch (journalTranactionType)
            {
                case JournalTranactionType.Debit:
                    result = "D";
                    break;

                case JournalTranactionType.Credit:
                    result = "C";
                    break;
            }

            return result;
        }

        public static JournalTranactionType FromDatabaseValue(this string transType)
        {
            JournalTranactionType result = JournalTranactionType.Unknown;

            // Matching is exact and case-sensitive: a lowercase "d", a padded "D " or null all
            // return Unknown without throwing.
            switch (transType)
            {
                case "C":
                    result = JournalTranactionType.Credit;
                    break;
                case "D":
                    result = JournalTranactionType.Debit;
                    break;
            }

            return result;
        }
    }
}
