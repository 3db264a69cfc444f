/*
 * Ticket priority, status and type. ToString gives the names as declared, so it yields urgent and
 * open in lower case but New with a capital.
 */
namespace Zenlavo.Endpoints.ZenDesk.Ticket
{
    public enum TicketPriority
    {
        urgent,
        high,
        normal,
        low,
    }

    public enum TicketStatus
    {
        New,
        open,
        pending,
        solved,
        closed,
        hold,
    }

    public enum TicketType
    {
        problem,
        incident,
        question,
        task,
        hold,
    }
}
