/*
 * Filters billing groups, aliased G, either by sequence number, description and project number, or
 * by a single smart-search string matched against description and project number.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
	public class BillingGroupFind : AbstractFindFilter
	{
		public BillingGroupFind()
			: base(null, null, "BG", null)
		{
			this.Reset();
		}

		protected override string RefreshListColumn
		{
			get { return "G.[SeqNum]"; }
		}

		public int? Group { get; set; }
		public string Description { get; set; }
		public string ProjectNumber { get; set; }

		public override void Reset()
		{
			this.Group = null;
			this.Description = null;
			this.ProjectNumber = null;
		}

		protected override void ApplyFilters()
		{
			// smart search
			if (!string.IsNullOrWhiteSpace(this.SmartSearchString))
			{
				this.SqlCommand.CommandText += " AND (G.[Description] LIKE @SSS " +
					" OR G.[ProjectNo] LIKE @SSS) ";
				SqlHelper.AddWithLikeValue(this.SqlCommand, "@SSS", this.SmartSearchString);


				this.FilterActive = true;

				return;
			}

			this.AddEqualsClause("G.[SeqNum]", this.Group);
			this.AddLikeClause("G.[Description]", this.Description);
			this.AddLikeClause("G.[ProjectNo]", this.ProjectNumber);

		}
	}
}
