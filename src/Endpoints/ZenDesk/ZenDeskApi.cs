using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Utility;
using System.Web;
using Zenlavo.JsonModel;

using Zenlavo.Endpoints.ZenDesk.Core;
using Zenlavo.Endpoints.ZenDesk.Help;

namespace Zenlavo.Endpoints.ZenDesk {
	/// <summary>
	/// ZenDesk API external point for our support system using version 2 of the API
	/// </summary>
	public class ZenDeskApi {
		private string _zenDeskUrl = "";
		private string _zenDeskAuth = "";
		
		/// <summary>
		/// Basic semi-authenticated constructor.  Please use valid Administrator credentials for the best results.  This is a username and password pair.
		/// </summary>
		/// <param name="url">Company ZenDesk URL</param>
		/// <param name="username">Valid Administrator username</param>
		/// <param name="password">Password for the Administrator username</param>
		public ZenDeskApi(string url, string username, string password) {
			_zenDeskUrl = url;
			if( !_zenDeskUrl.EndsWith("/") ) {
				_zenDeskUrl += "/api/v2/";
			}
			else {
				_zenDeskUrl += "api/v2/";
			}

			// Preemptive HTTP Basic header built from "username:password" as UTF-8 then Base64. A
			// colon in the username would shift the split on the server side.
			_zenDeskAuth = string.Format("Basic {0}", Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", username, password))));
		}
		
		#region organizations

		/// <summary>
		/// Find an organization based upon the unique identifier from ZenDesk
		/// </summary>
		/// <param name="organizationId">Unique key to the ZenDesk organization</param>
		/// <returns>Organization if found or null</returns>
		public Organization FindOrganizationForOrganicationId(long organizationId) {
			Organization organization = null;

			try {
				string json = this.ZendDeskRequest(string.Format("organizations/{0}.json", HttpUtility.UrlEncode(organizationId.ToString())), "GET", null, null);
				// A failed request returns "", so GetDataStructure gives null and ToObject throws.
				// The catch turns that into a null result.
				organization = this.GetDataStructure("organization", json).ToObject<Organization>();
			}
			catch( Exception ) {
				organization = null;
			}

			return organization;
		}

		/// <summary>
		/// Find an organization that matches the ZENLAVO Cust_SeqNum
		/// </summary>
		/// <param name="zenlavoCustomerId">ZENLAVO Cust_SeqNum</param>
		/// <returns>The Organization in ZenDesk or null if not found</returns>
		public Organization FindOrganizationForZenlavoCustomerId(long zenlavoCustomerId) {
			Organization organization = null;

			try {
				string json = this.ZendDeskRequest(string.Format("search.json?query=type:organization+seqnum:{0}", HttpUtility.UrlEncode(zenlavoCustomerId.ToString())), "GET", null, null);
				QueryResults<Organization> results = Newtonsoft.Json.JsonConvert.DeserializeObject<QueryResults<Organization>>(json);
				// Only the first organization is taken when more than one carries the same seqnum.
				if( results != null && results.Results.Count > 0 ) {
					organization = results.Results[0];
				}
			}
			catch( Exception ) {
				organization = null;
			}

			return organization;
		}

		/// <summary>
		/// Find a specific user by email address
		/// </summary>
		/// <param name="emailAddress">Email Address</param>
		/// <returns>User who has that specific email address</returns>
		public User FindUser(string emailAddress) {
			User user = null;

			try {
				if( emailAddress != null && emailAddress.Length > 0 ) {
					// Only the first page is read and only its first match is returned.
					string json = this.ZendDeskRequest(string.Format("search/export?query=type:user+email:{0};filter[type]=user;page[count]=100", HttpUtility.UrlEncode(emailAddress)), "GET", null, null);
					QueryResults<User> users = Newtonsoft.Json.JsonConvert.DeserializeObject<QueryResults<User>>(json);
					// If the request failed, the empty JSON deserializes to null and this throws;
					// the catch returns null.
					if( users.Count > 0 ) {
						user = users.Results[0];
					}
				}
			}
			catch( Exception ) {
				user = null;
			}

			return user;
		}

		/// <summary>
		/// Get a list of all the users in an organization
		/// </summary>
		/// <param name="organizationId">Organization ID</param>
		/// <returns>Empty list or list of users in that organization</returns>
		public List<User> FindUsers(long organizationId) {
			List<User> users = new List<User>();

			QueryResults<User> usersJson = null;
			try {
				string json = this.ZendDeskRequest(string.Format("search/export?query=organization_id:{0};filter[type]=user;page[count]=100", HttpUtility.UrlEncode(organizationId.ToString())), "GET", null, null);
				usersJson = Newtonsoft.Json.JsonConvert.DeserializeObject<QueryResults<User>>(json);
				users.AddRange(usersJson.Results);

				// Paging stops only when HasMore is false. If a next-page request fails, the null
				// JSON makes the next read throw, and the catch then drops every user already
				// gathered.
				while( usersJson.Meta.HasMore ) {
					string jsonBuffer = this.ZendDeskNextRequest(usersJson);
					usersJson = Newtonsoft.Json.JsonConvert.DeserializeObject<QueryResults<User>>(jsonBuffer);
					users.AddRange(usersJson.Results);
				}
			}
			catch( Exception ) {
				users = new List<User>();
			}

			return users;
		}

		/// <summary>
		/// Update the organization users
		/// </summary>
		/// <param name="supportActive">Site support status</param>
		/// <param name="users">Customer's users</param>
		/// <returns>True if updated</returns>
		public bool UpdateUserSupport(bool supportActive, List<User> users) {
			bool success = false;
			bool failed = false;

			try {
				// Every user is processed; any failed PUT makes the result false,
				// and an empty list returns false.
				foreach( User user in users ) {
					if( user.Active ) {
						// Tags are cleared before the support tags are written, so any other tags
						// on the user are lost. The result of the DELETE is ignored.
						ZendDeskRequest(string.Format("users/{0}/tags.json", user.Id), "DELETE", null, UpdateTagsBody.ClearTagsBody());
						success = (ZendDeskRequest(string.Format("users/{0}/tags.json", user.Id), "PUT", null, new UpdateTagsBody(supportActive)).Length > 0);
						failed = failed || !success;
					}
					else {
						success = true;
					}
				}
				success = success && !failed;
			}
			catch( Exception ) {
				success = false;
			}

			return success;
		}

		#endregion

		/// <summary>
		/// Turn off/on support for a specific ZENLAVO_Cust_SeqNum
		/// </summary>
		/// <param name="zenlavoCustomerNumber">Customer Seq Num</param>
		/// <param name="skipSupportTag">Not used by this method</param>
		/// <param name="ignoreActiveSupport">List of organizations to ignore "support status" check on this run</param>
		/// <returns>True if all users updated, false if we failed for some reason somewhere along the processing chain</returns>
		public bool UpdateOrganizationForZenlavo(int zenlavoCustomerNumber, bool skipSupportTag, List<int> ignoreActiveSupport) {
			bool updated = false;
			Organization organization = null;
			ZenlavoCustomerData data = null;

			try {
				//find the organization (using the ZENLAVO Unique Key)
				organization = this.FindOrganizationForZenlavoCustomerId(zenlavoCustomerNumber);
				if( organization != null ) {
					//get ZENLAVO customer info
					data = ZenlavoCustomerData.GetZenlavoCustomer(zenlavoCustomerNumber, ignoreActiveSupport);
					// Guards against the search returning an organization whose stored customer
					// number differs from the one requested.
					if( data != null && organization.ZenlavoCustNum == data.SeqNum ) {
						//when an organization's datta has been populated
						updated = true;

						// A failed user lookup yields an empty list, and UpdateUserSupport then
						// returns false.
						updated = this.UpdateUserSupport(data.SupportActive, this.FindUsers(organization.Id));
					}
				}
			}
			catch( Exception ) {
				updated = false;
			}

			return updated;
		}

		/// <summary>
		/// Get a single ticket
		/// </summary>
		/// <param name="ticketNumber">ZenDesk Ticket Number</param>
		/// <returns>Ticket Object if found, otherwise null</returns>
		public Ticket.Ticket GetTicket(string ticketNumber) {
			Ticket.Ticket ticket = null;
			try {
				string jsonResponse = this.ZendDeskRequest(string.Format("tickets/{0}.json", HttpUtility.UrlEncode(ticketNumber)), "GET", null, null);
				// ZendDeskRequest returns "" rather than null, so this check always passes.
				// Failures surface through the catch.
				if( jsonResponse != null ) {
					ticket = this.GetDataStructure("ticket", jsonResponse).ToObject<Ticket.Ticket>();
				}
			}
			catch( Exception ) {
				ticket = null;
			}
			return ticket;
		}

		/// <summary>
		/// Search ticket history
		/// </summary>
		/// <param name="searchUrl">Url to search with.  Do not include the word search or leading/trailing slash.</param>
		/// <returns>List of tickets</returns>
		public QueryResults<Ticket.Ticket> SearchTickets(string searchUrl) {
			QueryResults<Ticket.Ticket> tickets = null;
			try {
				// The whole search text is URL-encoded, so spaces and colons in it are escaped.
				string jsonResponse = this.ZendDeskRequest(string.Format("search.json?query=type:ticket+{0}", HttpUtility.UrlEncode(searchUrl)), "GET", null, null);
				if( jsonResponse != null ) {
					tickets = JsonConvert.DeserializeObject<QueryResults<Ticket.Ticket>>(jsonResponse);
				}
			}
			catch( Exception ) {
				tickets = null;
			}

			return tickets;
		}

		/// <summary>
		/// Create a ZenDesk Ticket
		/// </summary>
		/// <param name="ticket">Ticket to create</param>
		/// <returns>Created ticket (or null on error)</returns>
		public Ticket.Ticket CreateTicket(Ticket.Ticket ticket) {
			Ticket.Ticket results = null;
			try {
				if( ticket != null ) {
					string jsonResponse = this.ZendDeskRequest("tickets.json", "POST", "ticket", ticket);
					if( jsonResponse != null ) {
						results = this.GetDataStructure("ticket", jsonResponse).ToObject<Ticket.Ticket>();
					}
				}
			}
			catch( Exception ) {
				results = null;
			}

			return results;
		}

		/// <summary>
		/// Get a list of all sections in the knowledge base
		/// </summary>
		/// <returns>Non-null list (possibly empty list)</returns>
		public HelpPaginatedResults<Section> ListSections() {
			HelpPaginatedResults<Section> returnList = new HelpPaginatedResults<Section>();
			string jsonResponse = this.ZendDeskRequest("help_center/sections.json", "GET", null, null);
			// The list created above is never returned. A failed request passes "" to the
			// constructor.
			return new HelpPaginatedResults<Section>("sections", jsonResponse);
		}

		/// <summary>
		/// Create a subscription for a user for a section
		/// </summary>
		/// <param name="user">User</param>
		/// <param name="sectionId">Section to Watch</param>
		/// <param name="includeComments">If comments should be included</param>
		/// <returns>True if added successfully</returns>
		public bool CreateSectionSubscription(User user, long sectionId, bool includeComments) {
			bool success = false;
			try {
				SectionSubscription subscription = new SectionSubscription(user.Id, includeComments);
				// A non-empty body counts as success. Error responses from the server come back as
				// "", so they count as failure.
				success = this.ZendDeskRequest(string.Format("help_center/sections/{0}/subscriptions.json", sectionId), "POST", "subscription", subscription).Length > 0;
			}
			catch( Exception ) {
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Get a list of all articles in the selected section
		/// </summary>
		/// <param name="sectionId">Section ID</param>
		/// <returns>Non-null list (possibly empty list)</returns>
		public HelpPaginatedResults<Article> ListArticles(long sectionId) {
			HelpPaginatedResults<Article> returnList = new HelpPaginatedResults<Article>();
			string jsonResponse = this.ZendDeskRequest(string.Format("help_center/sections/{0}/articles.json", HttpUtility.UrlEncode(sectionId.ToString())), "GET", null, null);
			return new HelpPaginatedResults<Article>("articles", jsonResponse);
		}

		/// <summary>
		/// Get a list of all attachments in the selected article
		/// </summary>
		/// <param name="articleId">Article ID</param>
		/// <returns>Non-null list (possibly empty list)</returns>
		public HelpPaginatedResults<ArticleAttachment> ListArticleAttachments(long articleId) {
			HelpPaginatedResults<ArticleAttachment> returnList = new HelpPaginatedResults<ArticleAttachment>();
			string jsonResponse = this.ZendDeskRequest(string.Format("help_center/articles/{0}/attachments.json", HttpUtility.UrlEncode(articleId.ToString())), "GET", null, null);
			return new HelpPaginatedResults<ArticleAttachment>("article_attachments", jsonResponse);
		}

		/// <summary>
		/// Create an article
		/// </summary>
		/// <param name="article">Article</param>
		/// <returns>Article with outcome information (ID) or null on error</returns>
		public Article CreateArticle(Article article) {
			// A failed request gives a null token, and null is returned. A
			// null article throws.
			string jsonResponse = ZendDeskRequest(string.Format("help_center/sections/{0}/articles.json", HttpUtility.UrlEncode(article.SectionId.ToString())), "POST", "article", article);
			JToken token = this.GetDataStructure("article", jsonResponse);
			return token != null ? token.ToObject<Article>() : null;
		}

		/// <summary>
		/// Create an article attachment
		/// </summary>
		/// <param name="article">Article</param>
		/// <param name="filePath">Full path and file name to the object</param>
		/// <returns>The created attachment</returns>
		public ArticleAttachment CreateArticleAttachment(Article article, string filePath) {
			// Posts to the id of the article passed in, so the article must already exist on the
			// server.
			string jsonResponse = ZendDeskPostFile(string.Format("help_center/articles/{0}/attachments.json", HttpUtility.UrlEncode(article.Id.ToString())), filePath);
			return this.GetDataStructure("article_attachment", jsonResponse).ToObject<ArticleAttachment>();
		}

		/// <summary>
		/// Get the data structure out of a JSON object from ZenDesk
		/// </summary>
		/// <param name="key">Key contained in /data (for example "/data/tickets[]", the key would be "tickets")</param>
		/// <param name="json">JSON response from the ZenDesk API</param>
		/// <returns>The JSON of the data node</returns>
		private JToken GetDataStructure(string key, string json) {
			JToken token = null;

			try {
				if( json != null && json.Length > 0 ) {
					// Top-level key lookup. A missing key makes Value throw, and that is caught
					// and returned as null.
					token = (JsonConvert.DeserializeObject(json) as JToken)[key].Value<JToken>();
				}
			}
			catch( Exception ) {
				token = null;
			}

			return token;
		}

		/// <summary>
		/// Create a ZenDesk request with the file attached
		/// </summary>
		/// <param name="request">Additional Parameters to the URL (for example help_center/articles/302967627/attachments.json)</param>
		/// <param name="filename">File to attach</param>
		/// <returns>Raw JSON from ZenDesk (error or otherwise)</returns>
		private string ZendDeskPostFile(string request, string filename) {
			string returnJson = "";

			try {
				// A new GUID in the boundary keeps the delimiter from appearing in the file bytes.
				string boundary = String.Format("----ZendApiBoundry{0:N}", Guid.NewGuid());
				HttpWebRequest httpRequest = WebRequest.Create(this._zenDeskUrl + request) as HttpWebRequest;
				httpRequest.ContentType = "multipart/form-data; boundary=" + boundary;
				httpRequest.Headers["Authorization"] = this._zenDeskAuth;
				httpRequest.PreAuthenticate = true;
				httpRequest.Method = "POST";
				httpRequest.Accept = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml";
				httpRequest.ContentLength = 0;

				byte[] data;
										
				MemoryStream memoryStream = new MemoryStream();
				FileInfo fileInfo = new FileInfo(filename);

				// Write the file into the request (by its full path) 
				data = Encoding.UTF8.GetBytes("--" + boundary
					+ "\r\nContent-Disposition: form-data; name=\"file\"; filename=\""
					+ fileInfo.Name + "\"\r\nContent-Type: "
					+ MimeTypeHelper.ContentTypeForFileExtension(fileInfo.Extension)
					+ "\r\n\r\n");
				memoryStream.Write(data, 0, data.Length);

				// Write the file data directly to the Stream, rather than serializing it to a string. 
				data = File.ReadAllBytes(filename);
				memoryStream.Write(data, 0, data.Length);

				// Close the form with the boundry 
				data = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
				memoryStream.Write(data, 0, data.Length);

				// Dump the Stream into a byte[]
				memoryStream.Position = 0;
				// The whole file is held in memory so the exact ContentLength can be set before
				// writing.
				data = memoryStream.ToArray();

				// Tell the request how long it is so it can stream properly
				httpRequest.ContentLength = data.Length;

				// Write the request
				using( Stream outputStream = httpRequest.GetRequestStream() ) {
					outputStream.Write(data, 0, data.Length);
				}

				// Read response
				using( HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse() ) {
					// Rate-limited responses (HTTP 429) are returned as "" like any other failure.
					// In practice GetResponse throws on 429, so the catch yields the same "".
					if( httpResponse.StatusCode == (HttpStatusCode)429 ) {
						returnJson = "";
					}
					else {
						using( StreamReader reader = new StreamReader(httpResponse.GetResponseStream()) ) {
							returnJson = reader.ReadToEnd();
						}
					}
				}
			}
			catch( Exception ) {
				returnJson = "";
			}

			return returnJson;
		}

		/// <summary>
		/// Execute a ZenDesk Request
		/// </summary>
		/// <param name="request">Request (url after /tickets/xxx/...  /tickets/xxx/export?...)</param>
		/// <param name="method">Get/Put/Post</param>
		/// <param name="parentPrperty">Optional name for the property (the object) under which body is serialized in JSON</param>
		/// <param name="body">The body (for methods like /create or just /search)</param>
		/// <returns>Raw JSON from ZenDesk (empty on error)</returns>
		private string ZendDeskRequest(string request, string method, string parentPrperty, object body) {
			string returnJson = "";

			try {
				HttpWebRequest httpRequest = WebRequest.Create(this._zenDeskUrl + request) as HttpWebRequest;
				httpRequest.ContentType = "application/json";
				httpRequest.Headers["Authorization"] = this._zenDeskAuth;
				httpRequest.PreAuthenticate = true;
				httpRequest.Method = method;
				httpRequest.Accept = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml";
				httpRequest.ContentLength = 0;

				//write the body
				if( body != null ) {
					// With a parent property set, the body is wrapped under that key, for example
					// {"ticket":{...}}.
					string jsonBody = JsonHelper.SerializeWithProperty(parentPrperty, body, null);
					byte[] data = Encoding.UTF8.GetBytes(jsonBody);
					httpRequest.ContentLength = data.Length;
					using( Stream outputStream = httpRequest.GetRequestStream() ) {
						outputStream.Write(data, 0, data.Length);
					}
				}

				//read the response
				try {
					using( HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse() ) {
						if( httpResponse.StatusCode == (HttpStatusCode)429 ) {
							returnJson = "";
						}
						else {
							using( StreamReader reader = new StreamReader(httpResponse.GetResponseStream()) ) {
								returnJson = reader.ReadToEnd();
							}
						}
					}
				}
				catch( WebException we1 ) {
					// A non-HTTP failure such as DNS has a null Response, so this throws and the
					// outer catch returns "". An error body is read and then discarded.
					using( HttpWebResponse response = (HttpWebResponse)we1.Response ) {
						using( StreamReader reader = new StreamReader(response.GetResponseStream())) {
							returnJson = reader.ReadToEnd();
							returnJson = "";  
						}
					}
				}
			}
			catch( Exception ) {
				returnJson = "";
			}

			return returnJson;
		}

		/// <summary>
		/// Get the next set of data based upon an existing request
		/// </summary>
		/// <param name="results">Last search results</param>
		/// <returns>null or next set of results as JSON</returns>
		public string ZendDeskNextRequest<T>(QueryResults<T> results) {
			string returnJson = null;
			if( 
				results != null &&
				results.Meta != null &&
				results.Meta.HasMore &&
				results.Links != null &&
				results.Links.Next != null
				) {
				try {
					// Follows the absolute next link from the previous page instead of building a
					// URL from _zenDeskUrl.
					HttpWebRequest httpRequest = WebRequest.Create(results.Links.Next) as HttpWebRequest;
					httpRequest.ContentType = "application/json";
					httpRequest.Headers["Authorization"] = this._zenDeskAuth;
					httpRequest.PreAuthenticate = true;
					httpRequest.Method = "GET";
					httpRequest.Accept = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml";
					httpRequest.ContentLength = 0;

					using( HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse() ) {
						if( httpResponse.StatusCode == (HttpStatusCode)429 ) {
							returnJson = null;
						}
						else {
							using( StreamReader reader = new StreamReader(httpResponse.GetResponseStream()) ) {
								returnJson = reader.ReadToEnd();
							}
						}
					}
				}
				catch( Exception ) {
					returnJson = null;
				}
			}

			return returnJson;
		}

		/// <summary>
		/// Summarized object information
		/// </summary>
		/// <returns>The string URL</returns>
		public override string ToString() {
			return this._zenDeskUrl;
		}

		/// <summary>
		/// Object Compare
		/// </summary>
		/// <param name="obj">Object from Which to base the hasher</param>
		/// <returns>True if Equal</returns>
		public override bool Equals(Object obj) {
			return ((obj != null) &&
					(obj is ZenDeskApi) &&
					(((ZenDeskApi)obj)._zenDeskUrl == this._zenDeskUrl)
					);
		}

		/// <summary>
		/// Object Hashcode
		/// </summary>
		/// <returns>Hashcode</returns>
		public override int GetHashCode() {
			return this._zenDeskUrl.GetHashCode();
		}
	}
}
