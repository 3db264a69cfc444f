// Stands in for the ZenDesk help-desk service's ticket API (version 2) that ZenDeskApi calls:
// POST {base}/api/v2/tickets.json creates a ticket from {"ticket":{...}} and GET
// {base}/api/v2/tickets/{id}.json reads one back, both as {"ticket":{...}}. One agent signs in with
// HTTP Basic. A new ticket needs a subject and a comment body (the comment becomes its
// description); it gets the next id, its creation and update times, and status "new" unless it
// names one of the known statuses.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public sealed class TicketDesk : HttpStandIn
    {
        private static readonly string[] Statuses = { "new", "open", "pending", "hold", "solved", "closed" };
        private static readonly Regex TicketPath = new Regex(@"^/api/v2/tickets/(\d+)\.json$");

        private readonly string user;
        private readonly string password;
        private readonly Dictionary<long, JObject> tickets = new Dictionary<long, JObject>();
        private long nextId = 1;

        public TicketDesk(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        protected override (int Status, object Body) Handle(string method, string path, string user, string password, JObject body)
        {
            if (user != this.user || password != this.password)
            {
                return (401, new JObject { ["error"] = "Couldn't authenticate you" });
            }
            if (method == "POST" && path == "/api/v2/tickets.json")
            {
                return Create(body?["ticket"] as JObject);
            }
            Match m = TicketPath.Match(path);
            if (method == "GET" && m.Success && tickets.TryGetValue(long.Parse(m.Groups[1].Value), out JObject ticket))
            {
                return (200, new JObject { ["ticket"] = ticket });
            }
            return (404, new JObject { ["error"] = "RecordNotFound", ["description"] = "Not found" });
        }

        private (int, object) Create(JObject given)
        {
            string subject = (string)given?["subject"];
            string comment = (string)given?["comment"]?["body"];
            string status = ((string)given?["status"] ?? "new").ToLowerInvariant();
            JObject details = new JObject();
            if (string.IsNullOrWhiteSpace(subject)) details["subject"] = "cannot be blank";
            if (string.IsNullOrWhiteSpace(comment)) details["description"] = "cannot be blank";
            if (Array.IndexOf(Statuses, status) < 0) details["status"] = "is not valid";
            if (details.Count > 0)
            {
                return (422, new JObject { ["error"] = "RecordInvalid", ["description"] = "Record validation errors", ["details"] = details });
            }
            JObject ticket = (JObject)given.DeepClone();
            ticket.Remove("comment");
            long id = nextId++;
            string now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            ticket["id"] = id;
            ticket["url"] = Url + "api/v2/tickets/" + id + ".json";
            ticket["description"] = comment;
            ticket["status"] = status;
            ticket["created_at"] = now;
            ticket["updated_at"] = now;
            tickets[id] = ticket;
            return (201, new JObject { ["ticket"] = ticket });
        }
    }
}
