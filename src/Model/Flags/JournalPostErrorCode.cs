/*
 * Journal post result codes with explicit values; NoError is 0, and the values 2, 4 and 7 through
 * 49 have no member.
 */
namespace Zenlavo.Model.Flags {
    public enum JournalPostErrorCode {
        NoError = 0,
        BadStore = 1,
        InvalidTransactionType = 3,
        InvalidTransactionDate = 5,
        InsertToJournalBatchCtrlFailed = 6,
        JournalInsertFailed = 50,
        JournalOutOfBalance = 51,
        InvalidAccountCode = 52
    }
}
