/*
 * Runs the ZenDeskApi client against a TicketDesk stub that is started for each test with the same
 * agent and password and disposed at the end of its using block. One test creates a ticket and
 * reads it back by its id. The other checks that a ticket without a comment and an unknown id each
 * come back as null rather than as an exception.
 */
using Xunit;
using Zenlavo.Endpoints.ZenDesk;
using Zenlavo.Endpoints.ZenDesk.Ticket;
using Zenlavo.Stubs.Services;

namespace Zenlavo.Tests.Endpoints
{
    public class ZenDeskApiTests
    {
        private const string Agent = "support@example.com";
        private const string Password = "desk-secret";

        [Fact]
        public void ATicketIsCreatedAndReadBack()
        {
            using (TicketDesk desk = new TicketDesk(Agent, Password))
            {
                ZenDeskApi api = new ZenDeskApi(desk.Url.TrimEnd('/'), Agent, Password);
                // The ticket is given only a subject and a comment; the assertions below show the
                // type, status and creation time filled in on the way back.
                Ticket created = api.CreateTicket(new Ticket(null, null, 0, "Invoice will not print", new TicketComment("Printing invoice 1001 fails.", true)));
                Assert.NotEqual(0, created.Id);

                Ticket read = api.GetTicket(created.Id.ToString());
                Assert.Equal(created.Id, read.Id);
                Assert.Equal("Invoice will not print", read.Subject);
                Assert.Equal(TicketType.question, read.Type);
                Assert.Equal(TicketStatus.New, read.Status);
                Assert.NotNull(read.CreatedAt);
            }
        }

        [Fact]
        public void RefusalsComeBackAsNull()
        {
            using (TicketDesk desk = new TicketDesk(Agent, Password))
            {
                // Unlike the first test, this one passes the stub's URL without TrimEnd('/').
                ZenDeskApi api = new ZenDeskApi(desk.Url, Agent, Password);
                Assert.Null(api.CreateTicket(new Ticket(null, null, 0, "No description", null)));
                Assert.Null(api.GetTicket("999"));
            }
        }
    }
}
