/*
 * Carries a store list and a booked-date range between JSON and BookedNotJobCostedFind.
 * Deserialization starts from an empty store list and a null date range.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class BookedNotJobCostedFindJsonModel : AbstractFindFilterJsonModel
	{
		[JsonProperty]
		public List<int> Stores { get; set; }

		[JsonProperty]
		public ValueRange<Date> BookedDate { get; set; }

		[JsonConstructor]
		public BookedNotJobCostedFindJsonModel()
		{
			// Set null field to default empty instance
			Stores = new List<int>();
			BookedDate = null;
		}

		/// <summary>
		/// Takes both values directly from find, sharing its Stores list instance.
		/// </summary>
		public BookedNotJobCostedFindJsonModel(BookedNotJobCostedFind find)
		{
			this.Stores = find.Stores;
			this.BookedDate = find.BookedDate;
		}

	}
}
