/*
 * Turns a journal posting error code into the text shown for it, one fixed phrase per listed code.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class JournalPostErrorCodeExtension
    {
        public static string ToErrorString(this JournalPostErrorCode journalPostErrorCode)
        {
            // Starts empty, so NoError and any code without a case below both yield an empty
            // string.
            string result = "";

            switch (journalPostErrorCode)
            {
                // NoError is listed but gives the same empty string as the fallback, so an empty
                // result means there is no message to show.
                case JournalPostErrorCode.NoError:
                    result = "";
                    break;

                case JournalPostErrorCode.BadStore:
                    result = "Bad Store";
                    break;

                case JournalPostErrorCode.InvalidTransactionType:
                    result = "Invalid Transaction Type";
                    break;

                case JournalPostErrorCode.InvalidTransactionDate:
                    result = "Invalid Transaction Date";
                    break;

                case JournalPostErrorCode.InsertToJournalBatchCtrlFailed:
                    result = "Insert To JournalBatchCtrl Failed";
                    break;

                case JournalPostErrorCode.JournalInsertFailed:
                    result = "Journal Insert Failed";
                    break;

                case JournalPostErrorCode.JournalOutOfBalance:
                    result = "Journal Out Of Balance";
                    break;

                case JournalPostErrorCode.InvalidAccountCode:
                    result = "Invalid Account Code";
                    break;
            }

            return result;
        }
    }
}
