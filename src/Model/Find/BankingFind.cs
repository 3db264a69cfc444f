/*
 * Builds the WHERE clause, ordering and parameters of a bank register search by appending SQL text
 * to the inherited command. Reset restores the defaults. ApplyFilters then reads the public fields
 * in a fixed order: text and range clauses, the check-number range, the transaction-type
 * selection, a clause chosen by FindType, and finally the check-number ordering. Checks and
 * transfers are told apart by a Payee pattern rather than by Trans_Type, so they are combined
 * separately from the plain type list.
 */
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find
{
	public class BankingFind : AbstractFindFilter
	{
		public BankingFind()
			: base("", "", "", null)
		{
			this.Reset();
		}

		protected override string RefreshListColumn
		{
			get { return null; }
		}

		public BankingFindType FindType { get; set; }
		public ValueRange<Date> CheckDate { get; set; }
		public ValueRange<string> CheckNumber { get; set; }
		public string Supplier { get; set; }
		public string Payee { get; set; }
		public ValueRange<double?> Amount { get; set; }
		public ValueRange<Date> ReconcileDate { get; set; }
		public bool? Transaction_Checks { get; set; }
		public bool? Transaction_Deposits { get; set; }
		public bool? Transaction_BankCharges { get; set; }
		public bool? Transaction_Transfers { get; set; }
		public bool? Transaction_Void { get; set; }
		public bool? Transaction_OnlinePayment { get; set; }
		public Date StatementEndingDate { get; set; }

        /// <summary>
        /// StatementEndingDate is not touched here, so a value set before a reset survives it.
        /// </summary>
        public override void Reset()
		{
			this.FindType = BankingFindType.RegisterList;
			this.CheckDate = new ValueRange<Date>();
			this.CheckNumber = new ValueRange<string>();
			this.Supplier = null;
			this.Payee = null;
			this.Amount = new ValueRange<double?>();
			this.ReconcileDate = new ValueRange<Date>();
			this.Transaction_Checks = null;
			this.Transaction_Deposits = null;
			this.Transaction_BankCharges = null;
			this.Transaction_Transfers = null;
			this.Transaction_Void = null;
			this.Transaction_OnlinePayment = null;
		}

		protected override void ApplyFilters()
		{
            if (!string.IsNullOrWhiteSpace(this.Supplier))
                this.AddLikeClause("Supplier", this.Supplier);

            if (!string.IsNullOrWhiteSpace(this.Payee))
                this.AddLikeClause("Payee", this.Payee);

            this.AddRangeClause("Amount", this.Amount);
			this.AddRangeClause("Date", this.CheckDate);
            this.AddRangeClause("Reconcile_Date", this.ReconcileDate);

			if(this.CheckNumber != null)
			{
				// Left-padding to six characters makes string comparison follow numeric order for
				// short numbers: "99" becomes "    99", which sorts before "   100". The padded
				// values are written back into CheckNumber. Values of six or more characters are
				// left unchanged, so repeated calls do not pad twice.
				if(!string.IsNullOrWhiteSpace(CheckNumber.From))
				{
					this.CheckNumber.From = this.CheckNumber.From.PadLeft(6, ' ');
				}

				if (!string.IsNullOrWhiteSpace(CheckNumber.To))
				{
					this.CheckNumber.To = this.CheckNumber.To.PadLeft(6, ' ');
				}

				this.AddRangeClause("Chk_Num", this.CheckNumber);
			}

			// Deposits, bank charges, voids and online payments go into a quoted IN list, while
			// checks and transfers build TransferCheckFilter. A null or false flag leaves that
			// type unselected. IncludeTypeCount counts the selected flags, up to six.
			string TransactionTranTypes = "";
			string Seperator = "";
			int IncludeTypeCount = 0;
			string TransferCheckFilter = "";

            if (Transaction_Deposits != null)
            {
                if (Transaction_Deposits == true)
                {
                    TransactionTranTypes += Seperator + "'D'";
                    Seperator = ",";
                    IncludeTypeCount++;
                }
            }

            if (Transaction_BankCharges != null)
            {
                if (Transaction_BankCharges == true)
                {
                    TransactionTranTypes += Seperator + "'S'";
                    Seperator = ",";
                    IncludeTypeCount++;
                }
            }

            if (Transaction_Void != null)
            {
                if (Transaction_Void == true)
                {
                    TransactionTranTypes += Seperator + "'V'";
                    Seperator = ",";
                    IncludeTypeCount++;
                }
            }
            
            if(Transaction_OnlinePayment != null)
            {
                if (Transaction_OnlinePayment == true)
                {
                    TransactionTranTypes += Seperator + "'O'";
                    Seperator = ",";
                    IncludeTypeCount++;
                }
            }

            if (Transaction_Checks != null)
            {
                if (Transaction_Checks == true)
                {
                    // Checks exclude rows whose Payee looks like "TRANSFER 12 TO 34", so such rows
                    // are picked up only under Transaction_Transfers.
                    TransferCheckFilter = "([Trans_Type] = 'C' AND [Payee] NOT LIKE 'TRANSFER [0-9]%TO [0-9]%')";
                    IncludeTypeCount++;
                }
            }

            if(Transaction_Transfers != null)
            {
                if (Transaction_Transfers == true)
                {
                    if(!string.IsNullOrWhiteSpace(TransferCheckFilter))
                    {
                        TransferCheckFilter += " OR ";
                    }

                    TransferCheckFilter += "([Payee] LIKE 'TRANSFER [0-9]%TO [0-9]%')";
                    IncludeTypeCount++;
                }
            }

            if (!string.IsNullOrEmpty(TransactionTranTypes) && !string.IsNullOrWhiteSpace(TransactionTranTypes))
			{
				TransactionTranTypes = "(" + TransactionTranTypes + ")";
			}

			// Selecting all six types means no restriction. The IN list and the check and
			// transfer conditions are both cleared, so no type clause is added below.
			if(IncludeTypeCount == 6)
			{
				TransactionTranTypes = "";
				TransferCheckFilter = "";
			}

			// Example: selecting Deposits and Transfers gives " AND ([Trans_Type] In ('D') OR
			// ([Payee] LIKE ...))". Selecting Checks alone takes the else branch and gives " AND
			// (([Trans_Type] = 'C' AND ...))". With nothing selected, no type clause is added and
			// all types appear.
			if(!string.IsNullOrWhiteSpace(TransactionTranTypes))
			{
				this.SqlCommand.CommandText += " AND ([Trans_Type] In " + TransactionTranTypes;

				if(!string.IsNullOrWhiteSpace(TransferCheckFilter))
				{
					this.SqlCommand.CommandText += " OR " + TransferCheckFilter + ")";

				}
				else
				{
					this.SqlCommand.CommandText += ")";
				}

				this.FilterActive = true;
			}
			else if (string.IsNullOrWhiteSpace(TransactionTranTypes) && !string.IsNullOrWhiteSpace(TransferCheckFilter))
			{
				this.SqlCommand.CommandText += " AND (" + TransferCheckFilter + ")";
				this.FilterActive = true;
			}

			// The register list keeps only the last four months. Style 112 renders today minus
			// four months as yyyymmdd, which is compared to [Date] as a string.
			if (this.FindType == BankingFindType.RegisterList)
			{
				this.SqlCommand.CommandText += " AND [Date] >= (Select CONVERT (varchar(8), DateAdd(m,-4,getdate()), 112))";
				this.FilterActive = true;
			}

			if(this.FindType == BankingFindType.ReconcileList)
			{
				// A missing statement date falls back to Date.MinZenlavoDate, so the parameters
				// below are never null.
				if (StatementEndingDate == null)
					StatementEndingDate = Date.MinZenlavoDate;
				// Keeps rows with Status '' or 'C' dated up to the statement end, plus rows with
				// Status 'R' whose date's first six characters equal the statement's year-month.
				// Only types C, D, S and O are kept.
				this.SqlCommand.CommandText += " AND (([Status] in ('','C') AND [Date] <= @StatmentEndDate) OR ([Status] = 'R' AND SubString([Date],1,6) = @StatmentEndDateYYYYMM)) AND Trans_Type In('C', 'D', 'S', 'O') ";

				SqlHelper.AddWithValue(this.SqlCommand, "@StatmentEndDate", StatementEndingDate);
				SqlHelper.AddWithValue(this.SqlCommand, "@StatmentEndDateYYYYMM", StatementEndingDate.ToYearMonth());

				this.FilterActive = true;
			}

			// Added for every find type, so blank check numbers are always excluded. Because it
			// ends with ORDER BY, any clause appended after ApplyFilters would land past it.
			this.SqlCommand.CommandText += " AND Chk_Num != '' Order by [Chk_Num],[Date],SeqNum";
		}
	}

}
