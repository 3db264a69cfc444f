/*
 * Two recurring journal actions: PostJournal is 0 and SaveClose is 1.
 */
namespace Zenlavo.BusinessLogic.Accounting.Journal
{
    public enum RecurringAction
    {
        PostJournal,
        SaveClose,
    }
}
