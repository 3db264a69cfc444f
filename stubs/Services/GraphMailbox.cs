// Stands in for the Microsoft Graph API that the library's Outlook mail, calendar, task and contact
// calls reach, for the one signed-in user ("me") whose access token it is given. Under {base}v1.0
// (and {base}beta):
//   POST /me/sendMail takes {"message":{...}} and keeps the message (202); it needs a recipient.
//   POST /me/events creates an event (201); GET, PATCH and DELETE /me/events/{id} read (200),
//   change (200) and remove (204) it; POST /me/events/{id}/cancel marks it cancelled (204).
//   GET /me/people lists the people the user has mailed or invited, most often first, filtered by
//   $search (the address, or a word of the name or the address, that starts with the term), paged
//   by $top (10 when not given) and $skip with an @odata.nextLink while more remain.
// Under {base}beta, /me/outlook/tasks: POST creates a task (201); GET, PATCH and DELETE
// /me/outlook/tasks('{id}') read, change and remove it.
// Items are kept as sent, with camel-case property names at every depth, and get an id, creation
// and change times. A request without the token is refused (401), an unknown id or path gives 404, each with
// Graph's {"error":{"code","message"}}.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public sealed class GraphMailbox : BearerStandIn
    {
        private static readonly Regex EventPath = new Regex(@"^/(?:v1\.0|beta)/me/events/([^/]+?)(/cancel)?$");
        private static readonly Regex TaskPath = new Regex(@"^/beta/me/outlook/tasks\('([^']*)'\)$");
        private static readonly Regex PeoplePath = new Regex(@"^/(?:v1\.0|beta)/me/people/?$");

        private sealed class Person
        {
            public string Id;
            public string Address;
            public string Name;
            public int Count;
        }

        private readonly string owner;
        private readonly string token;
        private readonly List<JObject> sent = new List<JObject>();
        private readonly Dictionary<string, JObject> events = new Dictionary<string, JObject>();
        private readonly Dictionary<string, JObject> tasks = new Dictionary<string, JObject>();
        private readonly Dictionary<string, Person> people = new Dictionary<string, Person>(StringComparer.OrdinalIgnoreCase);
        private int nextId = 1;

        /// <summary>owner is the signed-in user's address; token the access token that opens the mailbox.</summary>
        public GraphMailbox(string owner, string token)
        {
            this.owner = owner;
            this.token = token;
        }

        /// <summary>The messages sent so far, oldest first.</summary>
        public List<JObject> Sent
        {
            get { lock (gate) return sent.Select(m => (JObject)m.DeepClone()).ToList(); }
        }

        /// <summary>The calendar's events.</summary>
        public List<JObject> Events
        {
            get { lock (gate) return events.Values.Select(e => (JObject)e.DeepClone()).ToList(); }
        }

        /// <summary>The Outlook tasks.</summary>
        public List<JObject> Tasks
        {
            get { lock (gate) return tasks.Values.Select(t => (JObject)t.DeepClone()).ToList(); }
        }

        protected override (int Status, JObject Body) Handle(string method, string path, NameValueCollection query, string token, JObject body)
        {
            if (token == null || token != this.token)
            {
                return (401, Error("InvalidAuthenticationToken", token == null ? "Access token is empty." : "Access token validation failure."));
            }
            if (method == "POST" && (path == "/v1.0/me/sendMail" || path == "/beta/me/sendMail"))
            {
                return SendMail(Property(body, "message") as JObject);
            }
            if (method == "POST" && (path == "/v1.0/me/events" || path == "/beta/me/events"))
            {
                JObject created = Create(events, body);
                Meet(Property(created, "attendees"));
                return (201, created);
            }
            Match m = EventPath.Match(path);
            if (m.Success)
            {
                if (m.Groups[2].Success)
                {
                    if (method != "POST" || !events.TryGetValue(m.Groups[1].Value, out JObject cancelled))
                    {
                        return NotFound();
                    }
                    cancelled["isCancelled"] = true;
                    cancelled["lastModifiedDateTime"] = Now();
                    return (204, null);
                }
                return Item(events, method, m.Groups[1].Value, body);
            }
            if (method == "POST" && path == "/beta/me/outlook/tasks")
            {
                JObject created = Create(tasks, body);
                if (created["status"] == null) created["status"] = "notStarted";
                return (201, created);
            }
            m = TaskPath.Match(path);
            if (m.Success)
            {
                return Item(tasks, method, m.Groups[1].Value, body);
            }
            if (method == "GET" && PeoplePath.IsMatch(path))
            {
                return People(path, query);
            }
            return NotFound();
        }

        private (int, JObject) SendMail(JObject message)
        {
            if (message == null)
            {
                return (400, Error("ErrorInvalidRequest", "Empty Payload. JSON content expected."));
            }
            JObject kept = CamelCase(message);
            List<JToken> recipients = new[] { "toRecipients", "ccRecipients", "bccRecipients" }
                .SelectMany(name => (kept[name] as JArray ?? new JArray()).Children()).ToList();
            if (recipients.Count == 0 || recipients.Any(r => !((string)Property(Property(r, "emailAddress"), "address") ?? "").Contains("@")))
            {
                return (400, Error("ErrorInvalidRecipients", "At least one recipient is not valid."));
            }
            kept["id"] = "AAMkM" + nextId++;
            kept["sentDateTime"] = Now();
            kept["isDraft"] = false;
            if (kept["from"] == null) kept["from"] = new JObject { ["emailAddress"] = new JObject { ["address"] = owner } };
            sent.Add(kept);
            Meet(new JArray(recipients));
            return (202, null);
        }

        private JObject Create(Dictionary<string, JObject> store, JObject given)
        {
            JObject item = CamelCase(given ?? new JObject());
            string id = "AAMk" + nextId++;
            item["id"] = id;
            item["createdDateTime"] = Now();
            item["lastModifiedDateTime"] = item["createdDateTime"];
            item["changeKey"] = Guid.NewGuid().ToString("N");
            store[id] = item;
            return (JObject)item.DeepClone();
        }

        private (int, JObject) Item(Dictionary<string, JObject> store, string method, string id, JObject body)
        {
            if (!store.TryGetValue(id, out JObject item))
            {
                return NotFound();
            }
            switch (method)
            {
                case "GET":
                    return (200, (JObject)item.DeepClone());
                case "PATCH":
                    foreach (JProperty change in CamelCase(body ?? new JObject()).Properties().Where(p => p.Name != "id"))
                    {
                        item[change.Name] = change.Value;
                    }
                    item["lastModifiedDateTime"] = Now();
                    item["changeKey"] = Guid.NewGuid().ToString("N");
                    return (200, (JObject)item.DeepClone());
                case "DELETE":
                    store.Remove(id);
                    return (204, null);
                default:
                    return (405, Error("Request_BadRequest", "Method " + method + " is not allowed."));
            }
        }

        /// <summary>Counts each recipient or attendee as someone the user is in touch with.</summary>
        private void Meet(JToken recipients)
        {
            foreach (JToken recipient in recipients as JArray ?? new JArray())
            {
                JToken address = Property(recipient, "emailAddress");
                string mail = (string)Property(address, "address");
                if (string.IsNullOrWhiteSpace(mail) || string.Equals(mail, owner, StringComparison.OrdinalIgnoreCase)) continue;
                if (!people.TryGetValue(mail, out Person person))
                {
                    person = people[mail] = new Person { Id = Guid.NewGuid().ToString(), Address = mail };
                }
                string name = (string)Property(address, "name");
                if (!string.IsNullOrWhiteSpace(name)) person.Name = name.Trim();
                person.Count++;
            }
        }

        private (int, JObject) People(string path, NameValueCollection query)
        {
            string search = query["$search"]?.Trim().Trim('"');
            int top = int.TryParse(query["$top"], out int t) && t > 0 ? t : 10;
            int skip = int.TryParse(query["$skip"], out int s) && s > 0 ? s : 0;
            List<Person> found = people.Values
                .Where(p => string.IsNullOrEmpty(search) || Words(p).Any(w => w.StartsWith(search, StringComparison.OrdinalIgnoreCase)))
                .OrderByDescending(p => p.Count).ThenBy(p => p.Name ?? p.Address, StringComparer.OrdinalIgnoreCase).ToList();
            JArray page = new JArray(found.Skip(skip).Take(top).Select(Json));
            JObject reply = new JObject { ["@odata.context"] = Url + path.Substring(1, path.IndexOf("/me/")) + "$metadata#users('" + owner + "')/people", ["value"] = page };
            if (skip + top < found.Count)
            {
                reply["@odata.nextLink"] = Url + path.Substring(1) + "?$top=" + top + "&$skip=" + (skip + top) + (string.IsNullOrEmpty(search) ? "" : "&$search=" + Uri.EscapeDataString(search));
            }
            return (200, reply);
        }

        private static IEnumerable<string> Words(Person person)
        {
            return (person.Name + " " + person.Address).Split(new[] { ' ', ',', '.', '-', '_', '@' }, StringSplitOptions.RemoveEmptyEntries).Concat(new[] { person.Address });
        }

        private static JObject Json(Person person)
        {
            string name = person.Name ?? person.Address;
            int space = person.Name == null ? -1 : name.LastIndexOf(' ');
            return new JObject
            {
                ["id"] = person.Id,
                ["displayName"] = name,
                ["givenName"] = space < 0 ? null : name.Substring(0, space),
                ["surname"] = space < 0 ? null : name.Substring(space + 1),
                ["scoredEmailAddresses"] = new JArray(new JObject { ["address"] = person.Address, ["relevanceScore"] = person.Count }),
                ["phones"] = new JArray(),
            };
        }

        /// <summary>The object with the first letter of each property name in lower case, at every depth, as Graph answers.</summary>
        private static JObject CamelCase(JObject given)
        {
            JObject result = new JObject();
            foreach (JProperty p in given.Properties())
            {
                result[char.ToLowerInvariant(p.Name[0]) + p.Name.Substring(1)] = CamelCase(p.Value);
            }
            return result;
        }

        private static JToken CamelCase(JToken given)
        {
            if (given is JObject o) return CamelCase(o);
            if (given is JArray a) return new JArray(a.Select(CamelCase));
            return given.DeepClone();
        }

        private static JToken Property(JToken token, string name)
        {
            return (token as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase);
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ");
        }

        private static (int, JObject) NotFound()
        {
            return (404, Error("ErrorItemNotFound", "The specified object was not found in the store."));
        }

        private static JObject Error(string code, string message)
        {
            return new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } };
        }
    }
}
