/*
 * Calendar enums for attendee type, event type, free/busy status and response type.
 */
namespace Zenlavo.Communication.MicrosoftSync.Calendar
{
    public enum AttendeeType
    {
        Required,
        Optional,
        Resource,
    }

    public enum EventType
    {
        SingleInstance,
        Occurrence,
        Exception,
        SeriesMaster,
    }

    public enum FreeBusyStatus
    {
        /// <summary>
        /// Unknown is -1 and Free is 0, so a default FreeBusyStatus is Free, not Unknown.
        /// </summary>
        Unknown = -1,
        Free,
        Tentative,
        Busy,
        Oof,
        WorkingElsewhere,
    }

    public enum ResponseType
    {
        None,
        Organizer,
        TentativelyAccepted,
        Accepted,
        Declined,
        NotResponded,
    }
}
