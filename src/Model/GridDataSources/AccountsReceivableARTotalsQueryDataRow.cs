/*
 * Builds the accounts receivable totals grid: one row per store and customer type with AR balance,
 * deposits, open balance, discounts and total open. List stages the work in a temporary table. It
 * seeds every store and customer type pairing at zero, runs one update per amount that also flags
 * matched rows, deletes pairings no update touched, then reads the table back with optional store
 * and customer type filters. The constructor turns each read row into a data row with a resolved
 * store caption, and List then merges rows in memory when stores or customer types are combined.
 * The table is dropped at the end, and any failure is logged and yields an empty list.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.GridDataSources
{
    public class AccountsReceivableARTotalsQueryDataRow
    {
        //Field#          Field                       Table
        //A1              Store                       Store               
        //A2              Customer Type               JobType
        //B8              AR Balance                  [Complex Calc]
        //C2              Deposits                    [Complex Calc]
        //E11             Open Balance                [Complex Calc]
        //F12             Discounts                   [Complex Calc]
        //G15             Total Open                  [Complex Calc]

        private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

        private static String BASE_QUERY = "Select @Table.Store,@Table.[JobTypeFullName],Round(Sum(ARBalance), 2),Round(Sum(Deposits), 2),Round(Sum(OpenBalance), 2),Round(Sum(Discounts), 2),Round(Sum(TotalOpen), 2) From @Table Left Outer Join [Store] On @Table.[Store] = [Store].[Store] Left Outer Join [JobType] On @Table.[JobTypeFullName] = [JobType].[JobTypeFullName] Where 1=1 @Stores @CustomerTypes Group By @Table.[Store],@Table.[JobTypeFullName] Order By @Table.[Store],@Table.[JobTypeFullName]";
        /// <summary>
        /// Seeds every Store by JobType pairing plus each store and customer type found on Header,
        /// using 'No Customer Type' where a header's job type has no JobType row; UNION drops
        /// duplicate pairings. Amounts start as 0.0 cast to float and Used starts at 0.
        /// </summary>
        private static String CREATE_TABLE = "Select [Store],[JobTypeFullName],Cast(0.0 as float) [ARBalance],Cast(0.0 as float) [Deposits], \r\nCast(0.0 as float) [OpenBalance],Cast(0.0 as float) [Discounts],Cast(0.0 as float) [TotalOpen],0 [Used]\r\nInto @Table From [Store],[JobType]\r\nunion\r\nSelect [Store],isNull([JobTypeFullName],'No Customer Type'),Cast(0.0 as float),Cast(0.0 as float),\r\nCast(0.0 as float),Cast(0.0 as float),Cast(0.0 as float),0 From [Header]\r\nLeft Outer Join [JobType] On [Header].[Job_Type] = [JobType].[JobType]";
        private static String FILL_ARBalance = "Update @Table Set [ARBalance] = [ARTable].[ARBalance],Used = 1  From @Table A Join (Select [Store], [JobTypeFullName], IsNull(Sum(Round([Balance],2)),0) ARBalance From [Header] Left Outer Join [JobType] On [Job_Type] = [JobType] Where [AgeFrom] != '' and [AgeFrom] <= @AgeFrom and Round([Balance],2) != 0 and[Voided] = 0 and [Inv_Type] in ('','O') Group By [Store],[JobTypeFullName]) [ARTable] On A.[Store] = [ARTable].[Store] AND A.[JobTypeFullName] = IsNull([ARTable].[JobTypeFullName],'No Customer Type')";
        /// <summary>
        /// Sums receipt Tot_Amt for headers with an empty AgeFrom, not voided, Inv_Type blank or O;
        /// there is no non-zero test, so a matched pairing is flagged Used even when its sum is 0.
        /// </summary>
        private static String FILL_Deposits = "Update @Table Set [Deposits] = [CustomerDeposits],Used = 1 From @Table A Join (Select [Store],[JobTypeFullName], Sum([Tot_Amt])[CustomerDeposits] From [Receipt] Join [Header]  On [Receipt].[Inv_Num] = [Header].[Inv_Num] Left Outer Join [JobType] On [Job_Type] = [JobType] Where [AgeFrom] = '' and [Voided] = 0 and[Header].[Inv_Type] in ('','O')  Group By [Store],[JobTypeFullName])  [CustomerDeposits] On A.[Store] = [CustomerDeposits].[Store] AND A.[JobTypeFullName] = IsNull([CustomerDeposits].[JobTypeFullName],'No Customer Type')";
        /// <summary>
        /// Uses the ARBalance header filter except that AgeFrom must be empty, so it needs no date
        /// parameter.
        /// </summary>
        private static String FILL_OpenBalance = "Update @Table Set [OpenBalance] = [OpenBalanceTable].[OpenBalance],Used = 1 From @Table A Join (Select [Store],[JobTypeFullName], IsNull(Sum(Round([Balance],2)),0) OpenBalance From [Header] Left Outer Join [JobType] On [Job_Type] = [JobType] Where [AgeFrom] = '' and Round([Balance],2) != 0 and [Voided] = 0 and[Inv_Type] in ('','O') Group By [Store],[JobTypeFullName]) [OpenBalanceTable] On A.[Store] = [OpenBalanceTable].[Store] AND A.[JobTypeFullName] = IsNull([OpenBalanceTable].[JobTypeFullName],'No Customer Type')";
        /// <summary>
        /// Sums receipt Disc_Amt with the Deposits filter, but only for receipts whose Recp_Type is
        /// empty.
        /// </summary>
        private static String FILL_Discounts = "Update @Table Set [Discounts] = [DiscountsTable].[Discounts],Used = 1 From @Table A Join (Select [Store],[JobTypeFullName], Sum([Receipt].[Disc_Amt])[Discounts] From [Receipt] Join [Header]  On  [Header].[Inv_Num] = [Receipt].[Inv_Num] Left Outer Join  [JobType] On [Job_Type] = [JobType] Where [AgeFrom] = '' and [Voided] = 0 and[Inv_Type] in ('','O') and[Recp_Type] = '' Group By [Store],[JobTypeFullName]) [DiscountsTable] On A.[Store] = [DiscountsTable].[Store] AND A.[JobTypeFullName] = IsNull([DiscountsTable].[JobTypeFullName],'No Customer Type')";
        /// <summary>
        /// Reads the columns the three fills set, so it must run after them; with no WHERE every
        /// row gets OpenBalance + Deposits + Discounts, e.g. 250.00 + 100.00 + 5.00 = 355.00, and
        /// Used is left unchanged.
        /// </summary>
        private static String FILL_TotalOpen = "Update @Table Set [TotalOpen] = [OpenBalance] + [Deposits] + [Discounts]";
        /// <summary>
        /// Removes pairings no fill matched, such as a store crossed with a customer type it never
        /// used, so only pairings with data reach the report.
        /// </summary>
        private static String Delete_Zero_Rows = "Delete @Table Where Used = 0";
        private static String DROP_TABLE = "Drop Table @Table ";
        public String Store { get; set; }
        public String CustomerType { get; set; }
        public Double ARBalance { get; set; }
        public Double Deposits { get; set; }
        public Double OpenBalance { get; set; }
        public Double Discounts { get; set; }
        public Double TotalOpen { get; set; }

        public AccountsReceivableARTotalsQueryDataRow()
        {
            this.Store = "";
            this.CustomerType = "";

            this.ARBalance = 0;
            this.Deposits = 0;
            this.OpenBalance = 0;
            this.Discounts = 0;

            this.TotalOpen = 0;
        }



        /// <summary>
        /// Reads the seven BASE_QUERY columns by ordinal, so the SELECT order there must match. A
        /// null stores dictionary is loaded here. Rows with different store numbers share a Store
        /// text whenever ResolveDisplayStore returns the same caption for them, and the merges in
        /// List are keyed on that text.
        /// </summary>
        public AccountsReceivableARTotalsQueryDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoresDct, Boolean inCombineStores)
        {
            if (inStoresDct == null) inStoresDct = StoreResolver.GetStoresDct();

            Int32 storeNumber = rs.GetInt32(0);

            this.Store = StoreResolver.ResolveDisplayStore(storeNumber, inStoresDct, inCombineStores).StoreCaptionLong;

            this.CustomerType = rs.GetString(1);

            this.ARBalance = MathHelper.Round(rs.GetDouble(2), 2);
            this.Deposits = MathHelper.Round(rs.GetDouble(3), 2);
            this.OpenBalance = MathHelper.Round(rs.GetDouble(4), 2);
            this.Discounts = MathHelper.Round(rs.GetDouble(5), 2);

            this.TotalOpen = MathHelper.Round(rs.GetDouble(6), 2);
        }

        /// <summary>
        /// Runs every statement on one SqlCommand in a fixed order: create, fills, TotalOpen,
        /// delete, read, drop. The delete must follow all the fills because it relies on the Used
        /// flag they set.
        /// </summary>
        public static List<AccountsReceivableARTotalsQueryDataRow> List(AccountsReceivableARTotalsQueryFind ARTQFind)
        {
            List<AccountsReceivableARTotalsQueryDataRow> list = new List<AccountsReceivableARTotalsQueryDataRow>();

            Dictionary<Int32, StoreDisplay> storesDct = StoreResolver.GetStoresDct();
            Boolean combineStores = ARTQFind.CombineStores;
            Boolean combinded = ARTQFind.CombineCustomerTypes;
            try
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    String query = "";

                    // This one generated name is substituted into every statement below, so they
                    // all act on the same table.
                    String Table = SqlHelper.CreateTempTableName("Base", true);
                    query = CREATE_TABLE.Replace("@Table", Table);
                    ARTQFind.SqlCommand = sc;
                    ARTQFind.SqlCommand.CommandText = query;
                    ARTQFind.SqlCommand.CommandText = ARTQFind.SqlCommand.CommandText.Replace("1=0", "1=1");
                    SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);

                    ARTQFind.BuildFilter(true);
                    // ARBalance needs the @AgeFrom cut-off, so with no date this fill is skipped
                    // and every ARBalance stays 0.
                    if (ARTQFind.Date != null)
                    {
                        query = FILL_ARBalance.Replace("@Table", Table);
                        // Parameters are cleared before each statement because the command is
                        // reused, and a leftover @AgeFrom would otherwise stay attached.
                        ARTQFind.SqlCommand.Parameters.Clear();
                        ARTQFind.SqlCommand.CommandText = query;
                        SqlHelper.AddWithValue(ARTQFind.SqlCommand, "@AgeFrom", ARTQFind.Date.ToString());
                        SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);
                    }

                    query = FILL_Deposits.Replace("@Table", Table);
                    ARTQFind.SqlCommand.Parameters.Clear();
                    ARTQFind.SqlCommand.CommandText = query;
                    SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);

                    query = FILL_OpenBalance.Replace("@Table", Table);
                    ARTQFind.SqlCommand.Parameters.Clear();
                    ARTQFind.SqlCommand.CommandText = query;
                    SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);

                    query = FILL_Discounts.Replace("@Table", Table);
                    ARTQFind.SqlCommand.Parameters.Clear();
                    ARTQFind.SqlCommand.CommandText = query;
                    SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);

                    query = FILL_TotalOpen.Replace("@Table", Table);
                    ARTQFind.SqlCommand.Parameters.Clear();
                    ARTQFind.SqlCommand.CommandText = query;
                    SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);

                    query = Delete_Zero_Rows.Replace("@Table", Table);
                    ARTQFind.SqlCommand.Parameters.Clear();
                    ARTQFind.SqlCommand.CommandText = query;
                    SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);

                    ARTQFind.SqlCommand.Parameters.Clear();
                    query = BASE_QUERY.Replace("@Table", Table);
                    // A non-empty store list becomes an IN clause of its values, e.g. 1 and 4 give
                    // AND [Store].[Store] in (1,4); otherwise the placeholder is removed.
                    if (ARTQFind.Stores != null && ARTQFind.Stores.Count > 0)
                        query = query.Replace("@Stores", " AND [Store].[Store] in (" + String.Join(",", ARTQFind.Stores) + ") ");
                    else
                        query = query.Replace("@Stores", "");
                    // Filters on [JobType].[JobType]; 'No Customer Type' rows have no JobType
                    // match unless a JobType row carries that full name, so the column is NULL for
                    // them and any customer type filter leaves them out.
                    if (ARTQFind.CustomerTypes != null && ARTQFind.CustomerTypes.Count > 0)
                        query = query.Replace("@CustomerTypes", " AND [JobType].[JobType] in (" + String.Join(",", ARTQFind.CustomerTypes) + ") ");
                    else
                        query = query.Replace("@CustomerTypes", "");

                    ARTQFind.SqlCommand.CommandText = query;

                    using (SqlDataReader rs = SqlHelper.ExecuteReader(ARTQFind.SqlCommand))
                    {
                        while (rs.Read())
                        {
                            AccountsReceivableARTotalsQueryDataRow adr = new AccountsReceivableARTotalsQueryDataRow(rs, storesDct, combineStores);
                            list.Add(adr);
                        }
                    }

                    // Deal with combined customer types. This also handles the store combining too, 
                    // however to deal with non-combined customer types, and combined stores we utilize
                    // a similar bit of code further below.
                    if (combinded == true)
                    {
                        // Keyed on Store plus |Combined, so all customer types under one store
                        // caption collapse into one row labelled Combined. For example, Main with
                        // Retail TotalOpen 120.50 and Builder 79.50 becomes one Main row with
                        // TotalOpen 200.00. Rows whose captions coincide after store resolution
                        // land on the same key.
                        Dictionary<String, AccountsReceivableARTotalsQueryDataRow> outputD = new Dictionary<String, AccountsReceivableARTotalsQueryDataRow>();
                        foreach (AccountsReceivableARTotalsQueryDataRow arDataRow in list)
                        {
                            if (outputD.ContainsKey(arDataRow.Store + "|Combined"))
                            {
                                AccountsReceivableARTotalsQueryDataRow adr = outputD[arDataRow.Store + "|Combined"];

                                adr.ARBalance += MathHelper.Round(arDataRow.ARBalance, 2);
                                adr.Deposits += MathHelper.Round(arDataRow.Deposits, 2);
                                adr.OpenBalance += MathHelper.Round(arDataRow.OpenBalance, 2);
                                adr.Discounts += MathHelper.Round(arDataRow.Discounts, 2);
                                adr.TotalOpen += MathHelper.Round(arDataRow.TotalOpen, 2);
                            }
                            else
                            {
                                AccountsReceivableARTotalsQueryDataRow adr = new AccountsReceivableARTotalsQueryDataRow();
                                adr.Store = arDataRow.Store;
                                adr.CustomerType = "Combined";

                                adr.ARBalance = MathHelper.Round(arDataRow.ARBalance, 2);
                                adr.Deposits = MathHelper.Round(arDataRow.Deposits, 2);
                                adr.OpenBalance = MathHelper.Round(arDataRow.OpenBalance, 2);
                                adr.Discounts = MathHelper.Round(arDataRow.Discounts, 2);

                                adr.TotalOpen = MathHelper.Round(arDataRow.TotalOpen, 2);

                                outputD.Add(adr.Store + "|Combined", adr);
                            }
                        }
                        // The merged rows replace the rows as read, one per key.
                        list.Clear();
                        foreach (KeyValuePair<String, AccountsReceivableARTotalsQueryDataRow> pair in outputD)
                        {
                            list.Add(pair.Value);
                        }
                    }

                    // Deal with not combining the customer types, but combining stores
                    // everything being combined is handled in the code up above, this only deals with one or the other being combined, but never both
                    if (combinded == false && combineStores == true)
                    {
                        // Keyed on Store and CustomerType, so rows merge only when both texts
                        // match, which happens when different store numbers resolved to the same
                        // caption. With store combining off this branch is skipped and the list
                        // stays as read.
                        Dictionary<String, AccountsReceivableARTotalsQueryDataRow> outputD = new Dictionary<String, AccountsReceivableARTotalsQueryDataRow>();
                        foreach (AccountsReceivableARTotalsQueryDataRow arDataRow in list)
                        {
                            if (outputD.ContainsKey(arDataRow.Store + "|" + arDataRow.CustomerType))
                            {
                                AccountsReceivableARTotalsQueryDataRow adr = outputD[arDataRow.Store + "|" + arDataRow.CustomerType];

                                adr.ARBalance += MathHelper.Round(arDataRow.ARBalance, 2);
                                adr.Deposits += MathHelper.Round(arDataRow.Deposits, 2);
                                adr.OpenBalance += MathHelper.Round(arDataRow.OpenBalance, 2);
                                adr.Discounts += MathHelper.Round(arDataRow.Discounts, 2);
                                adr.TotalOpen += MathHelper.Round(arDataRow.TotalOpen, 2);
                            }
                            else
                            {
                                AccountsReceivableARTotalsQueryDataRow adr = new AccountsReceivableARTotalsQueryDataRow();
                                adr.Store = arDataRow.Store;
                                adr.CustomerType = arDataRow.CustomerType;

                                adr.ARBalance = MathHelper.Round(arDataRow.ARBalance, 2);
                                adr.Deposits = MathHelper.Round(arDataRow.Deposits, 2);
                                adr.OpenBalance = MathHelper.Round(arDataRow.OpenBalance, 2);
                                adr.Discounts = MathHelper.Round(arDataRow.Discounts, 2);

                                adr.TotalOpen = MathHelper.Round(arDataRow.TotalOpen, 2);

                                outputD.Add(arDataRow.Store + "|" + arDataRow.CustomerType, adr);
                            }
                        }
                        list.Clear();
                        foreach (KeyValuePair<String, AccountsReceivableARTotalsQueryDataRow> pair in outputD)
                        {
                            list.Add(pair.Value);
                        }
                    }

                    // Drops the temporary table on the same command once the rows are in memory.
                    ARTQFind.SqlCommand.Parameters.Clear();
                    query = DROP_TABLE.Replace("@Table", Table);
                    ARTQFind.SqlCommand.CommandText = query;
                    SqlHelper.ExecuteNonQuery(ARTQFind.SqlCommand);
                }
            }
            catch (Exception ex)
            {
                // A failure in any step is logged and gives an empty list rather than partial
                // totals.
                LOG.Error(ex, "Accounts receivable totals query failed.");
                list = new List<AccountsReceivableARTotalsQueryDataRow>();
            }
            return list;
        }
    }
}
