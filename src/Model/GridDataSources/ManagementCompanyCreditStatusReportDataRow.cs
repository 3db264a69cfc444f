/*
 * Builds the rows of a management company credit status report, one per matching customer, with
 * the customer's own name beside the name of the member it rolls up to. List runs one batch of SQL
 * that fills a session temp table with customers, credit limits and open balances. It then reads
 * the table back joined to the parent customer, and the private constructor turns each reader row
 * into an object. Store codes become short captions through the store dictionary loaded once per
 * call.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.GridDataSources {
    public class ManagementCompanyCreditStatusReportDataRow {
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ManagementCompanyCreditStatusReportDataRow).FullName);

        /// <summary>
        /// Starts every field at an empty string or zero so a row never holds nulls.
        /// </summary>
        public ManagementCompanyCreditStatusReportDataRow() {
			Main = "";
			Branch = "";
            CreditLimit = 0;
            Balance = 0;
            RemainingCredit = 0;
            Store = "";
        }

		/// <summary>
		/// Reads columns by position, so the order must match the final SELECT in List: parent
		/// name, customer name, limit, balance, remaining credit, store code.
		/// </summary>
		private ManagementCompanyCreditStatusReportDataRow(SqlDataReader rs,
			Dictionary<int, StoreDisplay> instoresDCT, ManagementCompanyCreditStatusReportFind inFind) : this() {
			Main = rs.GetString(0);
			Branch = rs.GetString(1);
			CreditLimit = rs.GetDouble(2);
			Balance = rs.GetDouble(3);
			RemainingCredit = rs.GetDouble(4);
			Store = StoreResolver.ResolveDisplayStore(rs.GetInt32(5), instoresDCT, inFind.CombineStores).StoreCaptionShort;
		}

		public string Store { get; set; }
		public string Main { get; set; }
		public string Branch { get; set; }
        public double CreditLimit { get; set; }
        public double Balance { get; set; }
        public double RemainingCredit { get; set; }

		public static List<ManagementCompanyCreditStatusReportDataRow> List(ManagementCompanyCreditStatusReportFind inFind) {
			List<ManagementCompanyCreditStatusReportDataRow> result = new List<ManagementCompanyCreditStatusReportDataRow>();
			// Loaded once before the query so each row resolves its store without another lookup.
			var instoresDCT = StoreResolver.GetStoresDct();

			try {
				using (var cmd = DbLogon.SqlCommand) {
					inFind.SqlCommand = cmd;

					var cliTable = SqlHelper.CreateTempTableName("MBCRClient", true);
					var balTable = SqlHelper.CreateTempTableName("MBCRBalance", true);

					// Dropping first lets a leftover table of the same name from an earlier run in
					// this session be replaced.
					inFind.SqlCommand.CommandText = $"Drop Table If Exists {cliTable}; ";
					inFind.SqlCommand.CommandText += $"Drop Table If Exists {balTable}; ";
					inFind.SqlCommand.CommandText += $"Create Table {cliTable} (CustSeqNum int,SeqNum Int,Cust_NAme VarChar(100),Credit_Limit float,Balance float,SortOrder int,Store int); ";
					// Members point at themselves and other customer types point at their
					// referring member, which groups branches under their main account.
					inFind.SqlCommand.CommandText += $"Insert {cliTable} (CustSeqNum,SeqNum,Cust_Name,Credit_Limit,Balance,SortOrder,Store) " +
						$" (Select Case P_Type when 'Member' then SeqNum Else ReferringMember End As CustSeqNum,SeqNum,Cust_Name,0.0 As Credit_Limit,0.0 as Balance,1,StoreCode From dbo.Customer With (NOLOCK) ";
					// BuildFilter runs after the Insert text and before the next Update, so
					// whatever it appends lands inside the customer selection.
					inFind.BuildFilter(false);
					inFind.SqlCommand.CommandText += $"Update {cliTable} Set Credit_Limit = B.Credit_Limit From {cliTable} A Join dbo.Customer B with (NOLOCK) On A.SeqNum = B.SeqNum; ";

					// Sums only open balances that round to nonzero per parent sequence number;
					// customers with no such balance keep the 0.0 set on insert.
					inFind.SqlCommand.CommandText += $"Select Max(Cust_Name) as Cust_Name,CustSeqNum, sum(Balance) as balance Into {balTable} From dbo.Header with (NOLOCK) Where AgeFrom <> '' and Cust_Name Not Like '%**VOID' and Round(Balance,2) <> 0 Group By CustSeqNum; ";
					inFind.SqlCommand.CommandText += $"Update {cliTable} Set Balance = B.Balance From {cliTable} A Join {balTable} B On A.SeqNum = B.CustSeqNum; ";
					// SortOrder 0 marks the row whose name matches its parent's name, meaning the
					// main account itself.
					inFind.SqlCommand.CommandText += $"Update {cliTable} Set SortOrder = 0 from {cliTable} A Join dbo.Customer B with (NOLOCK)  On A.CustSeqNum = B.SeqNum Where A.Cust_Name = B.Cust_Name; ";

					inFind.SqlCommand.ExecuteNonQuery();
					// Remaining credit is limit minus balance; for example 500 less 120 gives 380,
					// and a balance above the limit gives a negative value.
					inFind.SqlCommand.CommandText = $"Select B.Cust_Name,A.Cust_Name,A.Credit_Limit,Balance,A.Credit_Limit-Balance,Store From {cliTable} A Join dbo.Customer B with (NOLOCK) On A.CustSeqNum = B.SeqNum; ";

					SqlHelper.DumpSqlCommand(inFind.SqlCommand, false);

					using (var rs = inFind.SqlCommand.ExecuteReader()) {
						while (rs.Read()) {
							result.Add(new ManagementCompanyCreditStatusReportDataRow(rs, instoresDCT, inFind));
						}
					}
				}
			} catch (Exception e) {
				// Any failure is logged and an empty list is returned, so callers see the same
				// result as a search with no matches.
				LOG.Error(e, "");
				result = new List<ManagementCompanyCreditStatusReportDataRow>();
			}

			return result;
		}
	}
}
