/*
 * Five task states numbered in declared order, with Completed as 0.
 */
namespace Zenlavo.Communication.MicrosoftSync.Tasks
{
    public enum TaskStatus
    {
        Completed,
        Deferred,
        InProgress,
        NotStarted,
        WaitingOnOthers,
    }
}
