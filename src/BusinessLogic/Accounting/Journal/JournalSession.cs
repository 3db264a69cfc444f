/*
 * Holds a session id and timestamp for JSON; Json.NET builds it through the private constructor
 * and serializes only the two JsonProperty members, which have private setters.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	[JsonObject(MemberSerialization.OptIn)]
	public class JournalSession
	{
		[JsonConstructor]
		private JournalSession()
		{
			Id = 0;
			Timestamp = DateTime.Now;
		}
		public JournalSession(int id, DateTime timestamp) : this()
		{
			Id = id;
			Timestamp = timestamp;
		}
		[JsonProperty]
		public int Id { get; private set; }
		[JsonProperty]
		public DateTime Timestamp { get; private set; }
	}
}
