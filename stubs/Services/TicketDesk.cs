// Stands in for the ZenDesk help-desk service's API (version 2) that ZenDeskApi calls, under
// {base}/api/v2/: tickets (POST tickets.json creates one from {"ticket":{...}}, GET tickets/{id}.json
// reads one back), organizations (GET organizations/{id}.json), the tags of a user (PUT
// users/{id}/tags.json adds the tags sent, DELETE removes them), search (search.json over tickets,
// users and organizations, or the one type its "type:" term names; search/export over the type that
// filter[type] names, page[count] records a page, the next page reached through links.next), and the
// help centre: sections (GET help_center/sections.json), a section's articles (GET lists them, POST
// creates one) and subscriptions (POST), and an article's attachments (GET lists them, POST sends the
// file as a multipart form). The help-centre lists come a page at a time (page, per_page: 30).
// One agent signs in with HTTP Basic. The account's users, organizations and sections are set up
// through AddUser, AddOrganization and AddSection, as its administrator would; all that is sent is
// kept. A search query is a list of terms: "field:value" matches a record whose field (or custom
// organization or user field) equals the value or, for a list such as tags, holds it; a bare word
// matches a record with a text field (other than its url) that contains it. A new ticket needs a
// subject and a comment body (the comment becomes its description) and gets status "new" unless it
// names one of the known statuses; a new article needs a title and a locale; a subscription needs a
// known user. Each record gets the next id of its kind, its url and its creation and update times.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using MimeKit;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public sealed class TicketDesk : HttpStandIn
    {
        private const string Api = "/api/v2/";
        private static readonly string[] Statuses = { "new", "open", "pending", "hold", "solved", "closed" };
        private static readonly string[] SearchTypes = { "ticket", "user", "organization" };
        private static readonly Regex RecordPath = new Regex(@"^(tickets|organizations)/(\d+)\.json$");
        private static readonly Regex TagsPath = new Regex(@"^users/(\d+)/tags\.json$");
        private static readonly Regex SectionPath = new Regex(@"^help_center/sections/(\d+)/(articles|subscriptions)\.json$");
        private static readonly Regex AttachmentsPath = new Regex(@"^help_center/articles/(\d+)/attachments\.json$");

        private readonly string user;
        private readonly string password;
        private readonly Dictionary<string, List<JObject>> records = new Dictionary<string, List<JObject>>();

        public TicketDesk(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        /// <summary>An organization whose custom field "seqnum" holds the customer number it is found by; returns its id.</summary>
        public long AddOrganization(string name, long customerNumber)
        {
            JObject organization = new JObject { ["name"] = name, ["tags"] = new JArray(), ["organization_fields"] = new JObject { ["seqnum"] = customerNumber.ToString() } };
            lock (records) return (long)Keep("organization", organization, "organizations")["id"];
        }

        /// <summary>An active end user of the organization (0: none); returns its id.</summary>
        public long AddUser(string name, string email, long organizationId)
        {
            JObject user = new JObject { ["name"] = name, ["email"] = email, ["organization_id"] = organizationId, ["active"] = true, ["verified"] = true, ["role"] = "end-user", ["tags"] = new JArray(), ["user_fields"] = new JObject() };
            lock (records) return (long)Keep("user", user, "users")["id"];
        }

        /// <summary>A help-centre section; returns its id.</summary>
        public long AddSection(string name)
        {
            lock (records)
            {
                JObject section = new JObject { ["name"] = name, ["description"] = "", ["locale"] = "en-us", ["source_locale"] = "en-us", ["position"] = All("section").Count, ["outdated"] = false };
                return (long)Keep("section", section, "help_center/sections")["id"];
            }
        }

        protected override (int Status, object Body) Handle(string method, string path, string user, string password, JObject body)
        {
            if (user != this.user || password != this.password)
            {
                return (401, new JObject { ["error"] = "Couldn't authenticate you" });
            }
            if (!path.StartsWith(Api, StringComparison.Ordinal))
            {
                return NotFound();
            }
            string route = path.Substring(Api.Length);
            Dictionary<string, string> query = Query();
            Match m;
            lock (records)
            {
                if (method == "POST" && route == "tickets.json") return CreateTicket(body?["ticket"] as JObject);
                if (method == "GET" && route == "search.json") return Search(query);
                if (method == "GET" && route == "search/export") return Export(query);
                if (method == "GET" && route == "help_center/sections.json") return Page("sections", All("section"), query, path);
                if (method == "GET" && (m = RecordPath.Match(route)).Success)
                {
                    string kind = m.Groups[1].Value == "tickets" ? "ticket" : "organization";
                    JObject record = Find(kind, long.Parse(m.Groups[2].Value));
                    return record == null ? NotFound() : (200, new JObject { [kind] = record.DeepClone() });
                }
                if ((method == "PUT" || method == "DELETE") && (m = TagsPath.Match(route)).Success)
                {
                    return Tags(method == "PUT", Find("user", long.Parse(m.Groups[1].Value)), body?["tags"] as JArray);
                }
                if ((m = SectionPath.Match(route)).Success && Find("section", long.Parse(m.Groups[1].Value)) is JObject section)
                {
                    bool articles = m.Groups[2].Value == "articles";
                    if (method == "GET" && articles) return Page("articles", All("article").Where(a => (long)a["section_id"] == (long)section["id"]).ToList(), query, path);
                    if (method == "POST" && articles) return CreateArticle(section, body?["article"] as JObject);
                    if (method == "POST") return Subscribe(section, body?["subscription"] as JObject);
                }
                if ((m = AttachmentsPath.Match(route)).Success && Find("article", long.Parse(m.Groups[1].Value)) is JObject article)
                {
                    if (method == "GET") return Page("article_attachments", All("article_attachment").Where(a => (long)a["article_id"] == (long)article["id"]).ToList(), query, path);
                    if (method == "POST") return Attach(article, query);
                }
            }
            return NotFound();
        }

        private (int, object) CreateTicket(JObject given)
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
                return Invalid(details);
            }
            JObject ticket = (JObject)given.DeepClone();
            ticket.Remove("comment");
            ticket["description"] = comment;
            ticket["status"] = status;
            return (201, new JObject { ["ticket"] = Keep("ticket", ticket, "tickets").DeepClone() });
        }

        private (int, object) Tags(bool add, JObject user, JArray sent)
        {
            if (user == null)
            {
                return NotFound();
            }
            if (sent == null)
            {
                return Invalid(new JObject { ["tags"] = "cannot be blank" });
            }
            List<string> tags = user["tags"].Values<string>().ToList();
            foreach (string tag in sent.Values<string>())
            {
                tags.Remove(tag);
                if (add) tags.Add(tag);
            }
            user["tags"] = new JArray(tags);
            user["updated_at"] = Now();
            return (200, new JObject { ["tags"] = new JArray(tags) });
        }

        private (int, object) Search(Dictionary<string, string> query)
        {
            List<string> terms = Terms(query);
            string type = terms.Where(t => t.StartsWith("type:", StringComparison.Ordinal)).Select(t => t.Substring(5)).FirstOrDefault();
            if (type != null && Array.IndexOf(SearchTypes, type) < 0)
            {
                return (400, new JObject { ["error"] = "InvalidSearchParameter", ["description"] = "Unknown type " + type });
            }
            JArray results = new JArray();
            foreach (string kind in type == null ? SearchTypes : new[] { type })
            {
                foreach (JObject record in Matching(kind, terms)) results.Add(Hit(record, kind));
            }
            return (200, new JObject { ["results"] = results, ["facets"] = null, ["next_page"] = null, ["previous_page"] = null, ["count"] = results.Count });
        }

        private (int, object) Export(Dictionary<string, string> query)
        {
            if (!query.TryGetValue("filter[type]", out string type) || Array.IndexOf(SearchTypes, type) < 0)
            {
                return (400, new JObject { ["error"] = "InvalidSearchParameter", ["description"] = "filter[type] must be ticket, user or organization" });
            }
            List<JObject> found = Matching(type, Terms(query)).ToList();
            int count = Math.Max(1, Number(query, "page[count]", 100)), after = Math.Max(0, Number(query, "page[after]", 0));
            bool more = after + count < found.Count;
            string next = !more ? null : Url + "api/v2/search/export?query=" + Uri.EscapeDataString(query.TryGetValue("query", out string q) ? q : "")
                + "&filter[type]=" + type + "&page[count]=" + count + "&page[after]=" + (after + count);
            return (200, new JObject
            {
                ["results"] = new JArray(found.Skip(after).Take(count).Select(r => Hit(r, type))),
                ["facets"] = null,
                ["meta"] = new JObject { ["has_more"] = more, ["after_cursor"] = more ? (after + count).ToString() : null, ["before_cursor"] = after > 0 ? after.ToString() : null },
                ["links"] = new JObject { ["next"] = next, ["prev"] = null }
            });
        }

        private (int, object) CreateArticle(JObject section, JObject given)
        {
            string title = (string)given?["title"];
            string locale = (string)given?["locale"];
            JObject details = new JObject();
            if (string.IsNullOrWhiteSpace(title)) details["title"] = "cannot be blank";
            if (string.IsNullOrWhiteSpace(locale)) details["locale"] = "cannot be blank";
            if (details.Count > 0)
            {
                return Invalid(details);
            }
            JObject article = (JObject)given.DeepClone();
            article["section_id"] = section["id"];
            article["name"] = title;
            article["source_locale"] = locale;
            Keep("article", article, "help_center/articles");
            article["html_url"] = Url + "hc/" + locale + "/articles/" + article["id"];
            return (201, new JObject { ["article"] = article.DeepClone() });
        }

        private (int, object) Subscribe(JObject section, JObject given)
        {
            long userId = (long?)given?["user_id"] ?? 0;
            if (Find("user", userId) == null)
            {
                return Invalid(new JObject { ["user_id"] = "is not a user" });
            }
            JObject subscription = new JObject
            {
                ["user_id"] = userId, ["content_id"] = section["id"], ["content_type"] = "Section",
                ["include_comments"] = (bool?)given["include_comments"] ?? false, ["source_locale"] = (string)given["source_locale"] ?? "en-us"
            };
            Keep("subscription", subscription, "help_center/sections/" + section["id"] + "/subscriptions");
            return (201, new JObject { ["subscription"] = subscription.DeepClone() });
        }

        private (int, object) Attach(JObject article, Dictionary<string, string> query)
        {
            MimePart file = null;
            if ((Request.ContentType ?? "").StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                Multipart form = MimeEntity.Load(ContentType.Parse(Request.ContentType), new MemoryStream(RawBody)) as Multipart;
                file = form?.OfType<MimePart>().FirstOrDefault(p => !string.IsNullOrEmpty(p.FileName));
            }
            if (file == null)
            {
                return Invalid(new JObject { ["file"] = "cannot be blank" });
            }
            MemoryStream content = new MemoryStream();
            file.Content.DecodeTo(content);
            JObject attachment = new JObject
            {
                ["article_id"] = article["id"], ["file_name"] = file.FileName, ["content_type"] = file.ContentType.MimeType,
                ["size"] = content.Length, ["inline"] = query.TryGetValue("inline", out string inline) && inline == "true"
            };
            Keep("article_attachment", attachment, "help_center/articles/attachments");
            attachment["content_url"] = Url + "hc/article_attachments/" + attachment["id"] + "/" + file.FileName;
            return (201, new JObject { ["article_attachment"] = attachment.DeepClone() });
        }

        /// <summary>One help-centre page of items, with the page fields the help centre sends.</summary>
        private (int, object) Page(string key, List<JObject> items, Dictionary<string, string> query, string path)
        {
            int perPage = Math.Max(1, Number(query, "per_page", 30)), page = Math.Max(1, Number(query, "page", 1));
            int pageCount = Math.Max(1, (items.Count + perPage - 1) / perPage);
            string Link(int p) => p < 1 || p > pageCount ? null : Url + path.Substring(1) + "?page=" + p + "&per_page=" + perPage;
            return (200, new JObject
            {
                [key] = new JArray(items.Skip((page - 1) * perPage).Take(perPage).Select(r => r.DeepClone())),
                ["page"] = page, ["previous_page"] = Link(page - 1), ["next_page"] = Link(page + 1), ["per_page"] = perPage,
                ["page_count"] = pageCount, ["count"] = items.Count, ["sort_by"] = "created_at", ["sort_order"] = "asc"
            });
        }

        private IEnumerable<JObject> Matching(string kind, List<string> terms)
        {
            return All(kind).Where(r => terms.All(t => t.StartsWith("type:", StringComparison.Ordinal) || Matches(r, t)));
        }

        private static bool Matches(JObject record, string term)
        {
            int colon = term.IndexOf(':');
            if (colon < 0)
            {
                return record.Properties().Any(p => p.Name != "url" && p.Value.Type == JTokenType.String && ((string)p.Value).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            string field = term.Substring(0, colon), value = term.Substring(colon + 1);
            JToken token = record[field] ?? record["organization_fields"]?[field] ?? record["user_fields"]?[field];
            IEnumerable<JToken> values = token is JArray list ? (IEnumerable<JToken>)list : new[] { token };
            return values.Any(v => v != null && v.Type != JTokenType.Null && string.Equals(v.ToString(), value, StringComparison.OrdinalIgnoreCase));
        }

        private static JObject Hit(JObject record, string kind)
        {
            JObject hit = (JObject)record.DeepClone();
            hit["result_type"] = kind;
            return hit;
        }

        private List<JObject> All(string kind)
        {
            if (!records.TryGetValue(kind, out List<JObject> list)) records[kind] = list = new List<JObject>();
            return list;
        }

        private JObject Find(string kind, long id)
        {
            return All(kind).FirstOrDefault(r => (long)r["id"] == id);
        }

        /// <summary>Keeps a new record under the next id of its kind, with its url (under {base}/api/v2/path) and times.</summary>
        private JObject Keep(string kind, JObject record, string path)
        {
            List<JObject> list = All(kind);
            long id = list.Count + 1;
            string now = Now();
            record["id"] = id;
            record["url"] = Url + "api/v2/" + path + "/" + id + ".json";
            record["created_at"] = now;
            record["updated_at"] = now;
            list.Add(record);
            return record;
        }

        /// <summary>The query's parameters, separated by "&" or ";".</summary>
        private Dictionary<string, string> Query()
        {
            Dictionary<string, string> query = new Dictionary<string, string>();
            string raw = Request.RawUrl;
            int mark = raw.IndexOf('?');
            foreach (string pair in mark < 0 ? new string[0] : raw.Substring(mark + 1).Split('&', ';'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0) query[WebUtility.UrlDecode(pair.Substring(0, equals))] = WebUtility.UrlDecode(pair.Substring(equals + 1));
            }
            return query;
        }

        private static List<string> Terms(Dictionary<string, string> query)
        {
            return (query.TryGetValue("query", out string text) ? text : "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private static int Number(Dictionary<string, string> query, string key, int fallback)
        {
            return query.TryGetValue(key, out string text) && int.TryParse(text, out int number) ? number : fallback;
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        private static (int, object) NotFound()
        {
            return (404, new JObject { ["error"] = "RecordNotFound", ["description"] = "Not found" });
        }

        private static (int, object) Invalid(JObject details)
        {
            return (422, new JObject { ["error"] = "RecordInvalid", ["description"] = "Record validation errors", ["details"] = details });
        }
    }
}
