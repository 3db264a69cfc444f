/*
 * CMM enums for completion, interest level, priority, status and completion stage.
 */
namespace Zenlavo.Core.Api.CMM
{
    public enum Completed
    {
        /// <summary>
        /// Unknown is -1, so a default Completed value is Scheduled.
        /// </summary>
        Unknown = -1,
        Scheduled,
        Completed,
        Tentative,
        NeedToReschedule,
        FollowUpNeeded,
        Canceled,
    }

    public enum InterestLevel
    {
        Low,
        Medium,
        High,
        /// <summary>
        /// None is declared last (3), so a default InterestLevel is Low.
        /// </summary>
        None,
    }

    public enum Priority
    {
        Low,
        Normal,
        High,
    }
    public enum Status
    {
        Unknown = -1,
        Accepted,
        Declined,
        Requested,
        ToBeAssigned,
    }

    public enum UpCompleted
    {
        /// <summary>
        /// The values are explicit: 3 is unused and Unknown is 99, so default(UpCompleted) is New.
        /// </summary>
        Unknown = 99,
        New = 0,
        Quote = 1,
        Order = 2,
        BidPro = 4, //Estimate Completed
    }
}
