/*
 * Reads check register rows for the banking month-end report, one register table per checking
 * account. The overload for several accounts joins the per-account lists end to end. Each
 * per-account call builds a SELECT over that account's register, lets the BankingFind add its
 * filter to the same command, and maps each reader row through the private constructor.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    public class BankingMonthEndReportDataRow
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BankingMonthEndReportDataRow).FullName);

        private BankingMonthEndReportDataRow()
        {
            Register = "";
            CheckNumber = "";
            TransactionDate = null;
            Payee = "";
            Supplier = "";
            Withdrawal = 0;
            Deposit = 0;
            Balance = 0;
            TransactionType = CheckTransType.Unknown;
            Status = CheckReconcileStatus.Unknown;
        }


        /// <summary>
        /// Chains to the default constructor for fallback values, then reads ten columns by ordinal
        /// in the order the SELECT in List produces them; the transaction type is derived from both
        /// Trans_Type and Payee.
        /// </summary>
        private BankingMonthEndReportDataRow(SqlDataReader rs)
            : this()
        {
            Register = rs.GetString(0);
            CheckNumber = rs.GetString(1);
            TransactionDate = Date.DateFromString(rs.GetString(2));
            Payee = rs.GetString(3);
            Supplier = rs.GetString(4);
            Withdrawal = rs.GetDouble(5);
            Deposit = rs.GetDouble(6);
            Balance = rs.GetDouble(7);

            TransactionType = CheckTransTypeHelper.GetCheckTransType(rs.GetString(8), Payee);
            Status = CheckReconcileStatusHelper.GetCheckReconcileStatus(rs.GetString(9));
        }


        public String Register { get; private set; }
        public String CheckNumber { get; private set; }
        public Date TransactionDate { get; private set; }
        public String Payee { get; private set; }
        public String Supplier { get; private set; }
        public Double Withdrawal { get; private set; }
        public Double Deposit { get; private set; }
        public Double Balance { get; private set; }
        public CheckTransType TransactionType { get; private set; }
        public CheckReconcileStatus Status { get; private set; }


        /// <summary>
        /// The per-account List catches its own errors, so an account whose query fails adds
        /// nothing and the other accounts still appear.
        /// </summary>
        public static List<BankingMonthEndReportDataRow> List(BankingFind bankFind, List<CheckingAccount> checkingAccounts)
        {
            List<BankingMonthEndReportDataRow> list = new List<BankingMonthEndReportDataRow>();

            try
            {
                foreach (CheckingAccount checkingAccount in checkingAccounts)
                {
                    list.AddRange(List(bankFind, checkingAccount));
                }
            }
            catch (Exception)
            {
                list = new List<BankingMonthEndReportDataRow>();
            }
            return list;
        }


        public static List<BankingMonthEndReportDataRow> List(BankingFind bankFind, CheckingAccount checkingAccount)
        {
            List<BankingMonthEndReportDataRow> list = new List<BankingMonthEndReportDataRow>();

            try
            {
                // FindType is set before BuildFilter runs, and the command is assigned to bankFind
                // in the using header, so the filter lands on the command that is executed and
                // disposed.
                bankFind.FindType = BankingFindType.Standard;
                using (SqlCommand sqlCommand = bankFind.SqlCommand = DbLogon.SqlCommand)
                {
                    // ActCode goes in as a literal with quotes doubled, and the register name goes
                    // in as a bracketed table name with ] doubled; null becomes an empty string.
                    // Trans_Type S, D and O map to BC, Dep and Online, and other rows show Chk_Num
                    // with spaces turned to 0, e.g. ' 123' gives 0123. D rows take Dep_Date and
                    // put Amount under deposit; all others take Date and put Amount under
                    // withdrawal.
                    bankFind.SqlCommand.CommandText =
                        "SELECT '" + (checkingAccount.ActCode ?? "").Replace("'", "''") + "'" +
                        ",CASE " +
                        "WHEN [Trans_Type] = 'S' THEN 'BC' " +
                            "WHEN [Trans_Type] = 'D' THEN 'Dep' " +
                            "WHEN [Trans_Type] = 'O' THEN 'Online' " +
                            "ELSE REPLACE([Chk_Num],' ','0') END [CheckNumber]" +
                        ",CASE WHEN [Trans_Type]!='D' THEN [Date] ELSE [Dep_Date] END" +
                        ",[Payee]," +
                        "[Supplier]" +
                        ",CASE WHEN [Trans_Type]!='D' THEN [Amount] ELSE CAST(0 AS float) END [Withdrawal]" +
                        ",CASE WHEN [Trans_Type]='D' THEN [Amount] ELSE CAST(0 AS float) END [Desposit]" +
                        ",[Balance]" +
                        ",[Trans_Type]" +
                        ",[Status]" +
                        "FROM [dbo].[" + (checkingAccount.CheckRegister ?? "").Replace("]", "]]") + "] WITH(NOLOCK) ";

                    bankFind.BuildFilter(false);
                    using (SqlDataReader rs = bankFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new BankingMonthEndReportDataRow(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure logs the account code and returns an empty list for this account only.
                LOG.Error(ex, "Month-end report: failed to read check register for account '" + checkingAccount?.ActCode + "'");
                list = new List<BankingMonthEndReportDataRow>();
            }
            return list;

        }
    }
}
