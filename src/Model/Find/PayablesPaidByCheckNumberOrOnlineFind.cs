/*
 * Builds the WHERE text for paid payables, filtered by supplier, online payment date, check-number
 * range and checking account, and always excludes VOID checks.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
	public class PayablesPaidByCheckNumberOrOnlineFind : AbstractFindFilter
    {
        public PayablesPaidByCheckNumberOrOnlineFind()
            : base("rf_fv_AP", "[ActsPay].[SeqNum]", "", null)
        {
            Reset();
        }

		public string Supplier { get; set; }
		public ValueRange<Date> DatePaidOnline { get; set; }
        public ValueRange<int> CheckNumbers { get; set; }
        public List<string> CheckingAccounts { get; set; }

        /// <summary>
        /// When set, ApplyFilters ends with a closing parenthesis, so CommandText must already hold
        /// the matching opening one; Reset does not clear this flag.
        /// </summary>
        public bool DoingTotalsCalc { get; set; }

        protected override string RefreshListColumn
        {
            get { return null; }
        }

        public override void Reset()
        {
            Supplier = "";
            DatePaidOnline = null;
            CheckNumbers = new ValueRange<int>();
            CheckingAccounts = null;
        }

        protected override void ApplyFilters()
		{
            AddNotEqualsClause("[ActsPay].[Chk_Num]", "VOID");
            AddLikeClause("[ActsPay].[Supplier]", Supplier, false, false, true);

			// An online date range also limits rows to Chk_Num 'ONLINE'.
			if (DatePaidOnline != null) {
				AddRangeClause("[ActsPay].[Date_Paid]", DatePaidOnline, false);
                SqlCommand.CommandText += " AND [ActsPay].[Chk_Num] = 'ONLINE' ";
            }
            ApplyFilteredCheckingAccounts("[ActsPay].[Chk_Act]", CheckingAccounts, false);

            // Both bounds must be nonzero, so From 100 with To 0 applies no range. ISNUMERIC and
            // TRY_CAST keep non-numeric Chk_Num values such as ONLINE out of the comparison.
            if (CheckNumbers != null && CheckNumbers.From != 0 && CheckNumbers.To != 0)
            {
                string sql = " AND ISNUMERIC(Chk_Num) = 1 and TRY_CAST(Chk_Num As int) Between " + CheckNumbers.From.ToString() + " AND " +
                       CheckNumbers.To.ToString();
                SqlCommand.CommandText += sql;
                this.FilterActive = true;
            }

            if (DoingTotalsCalc)
            {
                SqlCommand.CommandText += ") ";
            }
        }
    }
}
