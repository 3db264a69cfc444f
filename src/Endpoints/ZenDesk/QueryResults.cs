using Newtonsoft.Json;

namespace Zenlavo.Endpoints.ZenDesk {
	/// <summary>
	/// Defines a properly serialized & deserialized class that accommodates the JSON output of a ZenDesk Search
	/// </summary>
	/// <typeparam name="T">The type being returned by the search (tickets, users, organizations, etc)</typeparam>
	[JsonObject]
	public class QueryResults<T> {

		#region constructors

		/// <summary>
		/// This class can be deserialized by Newtonsoft and requires this exact constructor
		/// </summary>
		[JsonConstructor]
		private QueryResults() {
			// Collections and meta objects start non-null so Count, Meta.HasMore and Results work
			// even when the JSON leaves those keys out. A JSON null on those keys is ignored and
			// keeps these defaults.
			Facets = null;
			PreviousPage = null;
			NextPage = null;
			Meta = new OffsetMeta();
			Links = new LinksMeta();
			Results = new System.Collections.Generic.List<T>();
		}

		#endregion

		#region properties

#pragma warning disable 1591
		[JsonProperty(PropertyName = "facets", NullValueHandling = NullValueHandling.Ignore)]
		public string Facets { get; private set; }

		[JsonProperty(PropertyName = "previous_page", NullValueHandling = NullValueHandling.Ignore)]
		public string PreviousPage { get; private set; }

		[JsonProperty(PropertyName = "next_page", NullValueHandling = NullValueHandling.Ignore)]
		public string NextPage { get; private set; }

		/// <summary>
		/// Count is not serialized. It reports zero instead of throwing when Results is null.
		/// </summary>
		[JsonIgnore]
		public int Count {
			get {
				if( Results != null ) {
					return Results.Count;
				}
				else {
					return 0;
				}
			}
		}
#pragma warning restore 1591

		/// <summary>
		/// Count information about the results
		/// </summary>
		[JsonProperty(PropertyName = "meta", NullValueHandling = NullValueHandling.Ignore)]
		public OffsetMeta Meta { get; private set; }

		/// <summary>
		/// Additional information for the next page of data
		/// </summary>
		[JsonProperty(PropertyName = "links", NullValueHandling = NullValueHandling.Ignore)]
		public LinksMeta Links { get; private set; }

		/// <summary>
		/// The search results retuned by the ZenDesk JSON tied to the type T
		/// </summary>
		[JsonProperty(PropertyName = "results", NullValueHandling = NullValueHandling.Ignore)]
		public System.Collections.Generic.List<T> Results { get; private set; }

		#endregion

		#region methods

		/// <summary>
		/// Summarized object information
		/// </summary>
		/// <returns>The summarized string of the results list followed by "items"</returns>
		public override string ToString() {
			// List<T>.ToString gives the type name, not the count. A null Results yields just "
			// items".
			return Results?.ToString() + " items";
		}

		#endregion
	}
}
