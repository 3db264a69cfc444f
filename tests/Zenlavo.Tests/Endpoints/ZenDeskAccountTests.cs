/*
 * Drives ZenDeskApi against a TicketDesk from the test stubs. The desk serves at desk.Url for the
 * agent credentials, and each test seeds it with organizations, users or sections first. The tests
 * cover finding an organization by customer id and listing its users, switching their support
 * tags, creating and searching tickets, writing articles into a section with attachments, and
 * gathering users across search pages. Each desk is disposed at the end of its test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using Zenlavo.Endpoints.ZenDesk;
using Zenlavo.Endpoints.ZenDesk.Core;
using Zenlavo.Endpoints.ZenDesk.Help;
using Zenlavo.Endpoints.ZenDesk.Ticket;
using Zenlavo.Stubs.Services;

namespace Zenlavo.Tests.Endpoints
{
    public class ZenDeskAccountTests
    {
        private const string Agent = "support@example.com";
        private const string Password = "desk-secret";

        [Fact]
        public void AnOrganizationsUsersAreFoundAndTaggedForSupportAndTicketsSearched()
        {
            using (TicketDesk desk = new TicketDesk(Agent, Password))
            {
                // 77 is the customer id the organization is found by below. The third user, who
                // belongs to organization 0, must not be among the users FindUsers returns.
                long organization = desk.AddOrganization("SMITH FLOORING", 77);
                desk.AddUser("Ann Buyer", "buyer@example.com", organization);
                desk.AddUser("Bob Owner", "owner@example.com", organization);
                desk.AddUser("Cy Other", "other@example.com", 0);
                ZenDeskApi api = new ZenDeskApi(desk.Url, Agent, Password);

                Assert.Equal(77, api.FindOrganizationForZenlavoCustomerId(77).ZenlavoCustNum);
                List<User> users = api.FindUsers(organization);
                Assert.Equal(new[] { "buyer@example.com", "owner@example.com" }, users.Select(u => u.Email));
                Assert.True(api.UpdateUserSupport(true, users));
                // Turning support on and then off leaves each user with only the nonsupport tag.
                Assert.True(api.UpdateUserSupport(false, users));
                Assert.Equal(new[] { "nonsupport" }, api.FindUser("buyer@example.com").Tags);

                api.CreateTicket(new Ticket(null, users[0], 0, "Invoice will not print", new TicketComment("Printing invoice 1001 fails.", true)));
                api.CreateTicket(new Ticket(null, users[1], 0, "Statement totals wrong", new TicketComment("Customer 77 statement.", true)) { Status = TicketStatus.open });
                // The second ticket is created with status open, so only the first ticket matches
                // status:new.
                Ticket found = Assert.Single(api.SearchTickets("status:new").Results);
                Assert.Equal("Invoice will not print", found.Subject);
            }
        }

        [Fact]
        public void AnArticleIsWrittenIntoASectionWithItsAttachment()
        {
            using (TicketDesk desk = new TicketDesk(Agent, Password))
            {
                long section = desk.AddSection("Getting started");
                ZenDeskApi api = new ZenDeskApi(desk.Url, Agent, Password);
                string file = Path.Combine(Path.GetTempPath(), "zenlavo-printing.txt");
                File.WriteAllText(file, "1. Open the invoice.");

                Assert.Equal("Getting started", Assert.Single(api.ListSections().Items).Name);
                Article created = api.CreateArticle(new Article { SectionId = section, Title = "Printing invoices", Body = "<p>Choose Print.</p>" });
                ArticleAttachment attached = api.CreateArticleAttachment(created, file);

                Assert.Equal("Printing invoices", Assert.Single(api.ListArticles(section).Items).Title);
                ArticleAttachment listed = Assert.Single(api.ListArticleAttachments(created.Id).Items);
                Assert.Equal(attached.Id, listed.Id);
                Assert.Equal("text/plain", listed.ContentType);
                // Size is the length of the file in bytes, which is the 20 characters written
                // above.
                Assert.Equal(20, listed.Size);
            }
        }

        [Fact]
        public void UsersAreGatheredFromEveryPageOfTheSearch()
        {
            using (TicketDesk desk = new TicketDesk(Agent, Password))
            {
                long organization = desk.AddOrganization("BIG ACCOUNT", 78);
                // These 101 users are more than one page of search results holds, so FindUsers
                // must follow the later pages. The last user is checked at index 100.
                for (int i = 1; i <= 101; i++)
                {
                    desk.AddUser("User " + i, "user" + i + "@example.com", organization);
                }
                ZenDeskApi api = new ZenDeskApi(desk.Url, Agent, Password);

                List<User> users = api.FindUsers(organization);
                Assert.Equal(101, users.Count);
                Assert.Equal("user101@example.com", users[100].Email);
            }
        }
    }
}
