/*
 * Filters paid payables over rf_fv_AP by supplier, paid date, checking account and store, treating
 * a non-empty check number as the mark of a paid record.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
	public class PayablesPaidByAccountCodeFind : AbstractFindFilter
	{
		public PayablesPaidByAccountCodeFind()
			: base("rf_fv_AP", "[ActsPay].[SeqNum]", "PBACF", null)
		{
			this.Reset();
		}

		protected override string RefreshListColumn
		{
			get { return null; }
		}

		public string Supplier { get; set; }
		public ValueRange<Date> DatePaid { get; set; }

		public List<int> Stores { get; set; }
		public List<string> AccountCodes { get; set; }
		public List<string> CheckingAccounts { get; set; }

		public bool CombineStores { get; set; }

		public bool DoingTotalsCalc { get; set; }

		public override void Reset()
		{
			this.Supplier = "";
			this.DatePaid = new ValueRange<Date>();

			this.Stores = null;
			this.AccountCodes = null;
			this.CheckingAccounts = null;
			this.CombineStores = false;
		}

		protected override void ApplyFilters()
		{
			this.AddLikeClause("[ActsPay].[Supplier]", Supplier);
            this.AddNotEqualsClause("[ActsPay].[Chk_Num]", "", true);
            this.AddRangeClause("[ActsPay].[Date_Paid]", this.DatePaid);

            // Appends a bare closing parenthesis, which only yields valid SQL when the command
            // text already holds an unclosed one. It falls after the supplier, check and date
            // clauses and before the account and store clauses. Reset does not clear this flag.
            if(DoingTotalsCalc)
            {
                this.SqlCommand.CommandText += ") ";
            }

            if (this.CheckingAccounts != null)
			{
				this.ApplyFilteredCheckingAccounts("[ActsPay].[Chk_Act]", CheckingAccounts, false);
			}

			// The clause names [APDetail] directly, so that table must already be part of the
			// query. A null or empty list adds nothing.
			if ((this.Stores != null) && (this.Stores.Count > 0))
			{
				this.SqlCommand.CommandText += " AND [APDetail].[Store_Loc] in (" + string.Join(",", this.Stores) + ")";

				this.FilterActive = true;
			}
		}
	}
}
