/*
 * Builds the search filter for County rows. Reset nulls the zip code, county, state and city
 * criteria, and ApplyFilters hands each one, with the same flags, to the inherited LIKE clause
 * builder for its column.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find
{
	public class CountyFind : AbstractFindFilter
	{
		//
		//Constructors
		//
		public CountyFind() : base(null, null, "CF")
		{
			// The constructor calls Reset, so every criterion starts out null.
			Reset();
		}

		//
		//Overrides
		//
		protected override string RefreshListColumn { get { return "[County].[SeqNum]"; } }



		//
		//Reset
		//
		public override void Reset()
		{
			ZipCode = null;
			County = null;
			State = null;
			City = null;
		}

		protected override void ApplyFilters()
		{
			AddLikeClause("[County].[ZipCode]", ZipCode, false, false, true);
			AddLikeClause("[County].[Job_County]", County, false, false, true);
			AddLikeClause("[County].[Job_State]", State, false, false, true);
			AddLikeClause("[County].[Job_City]", City, false, false, true);
		}

		//
		//Values
		//
		public string ZipCode { get; set; }
		public string County { get; set; }
		public string State { get; set; }
		public string City { get; set; }
	}
}
