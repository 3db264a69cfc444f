/*
 * Builds a month-end accounts payable list from a single SQL query, with one row per store,
 * account, sub account and invoice, and writes those rows out as CSV. Get fills in the query's
 * placeholders and parameters, runs it, and turns each result row into an object through the
 * reader constructor. That constructor looks up display names for the store and account codes in
 * dictionaries that Get loads once per call. The rows are "Open" invoices, which were unpaid at
 * month end, and "Posted" invoices, which were dated in the report month and paid by month end.
 * WriteRecord then sends each object to the CSV output in a fixed column order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    public class MonthEndAccountsPayableByAccountCode : ICSVWriter
    {
        [JsonProperty]
        public String Store { get; set; }
        [JsonProperty]
        public String AccountCode { get; set; }
        [JsonProperty]
        public Int32 SubAccountCode { get; set; }
        [JsonProperty]
        public String SubAccountCodeCaption { get; set; }
        [JsonProperty]
        public String Supplier { get; set; }
        [JsonProperty]
        public String InvoiceNumber { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DatePaid { get; set; }
        [JsonProperty]
        public String CheckNumber { get; set; }
        [JsonProperty]
        public Double Amount { get; set; }
        [JsonProperty]
        public String Status { get; set; }
        /// <summary>
        /// Defaults to 1, and neither constructor sets it to anything else, so every row from Get
        /// carries 1 in the first CSV column.
        /// </summary>
        [JsonProperty]
        public Int32 ReportType { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate { get; set; }

        /// <summary>
        /// Strings start empty and dates start null, so a row that was never filled from a reader
        /// still writes blank cells rather than failing.
        /// </summary>
        public MonthEndAccountsPayableByAccountCode()
        {
            this.Store = "";
            this.AccountCode = "";
            this.SubAccountCode = 0;
            this.SubAccountCodeCaption = "";
            this.Supplier = "";
            this.InvoiceNumber = "";
            this.InvoiceDate = null;
            this.DatePaid = null;
            this.CheckNumber = "";
            this.Amount = 0;
            this.Status = "";
            this.ReportType = 1;
            this.DueDate = null;
        }
        /// <summary>
        /// The reader ordinals 0 to 10 must match the order of BASE_QUERY's select list. Ordinal 9
        /// is the literal 'Open' or 'Posted' that the query supplies, and ReportType is left at the
        /// default set by this().
        /// </summary>
        public MonthEndAccountsPayableByAccountCode(SqlDataReader rs, Dictionary<Int32, StoreDisplay> storeDct, Boolean combineStores, Dictionary<String, String> accountCodeDCT, Dictionary<String, String> subAccountCodesDct) : this()
        {
            // Column 0 holds the result of dbo.GetStore, so it is read as a string. The resolver
            // uses combineStores to choose which display entry to return.
            this.Store = StoreResolver.ResolveDisplayStore(rs.GetString(0), storeDct, combineStores).StoreCaptionLong;
            this.AccountCode = AccountCodeResolver.ResolveDisplayAccountCode(rs.GetString(1), accountCodeDCT, false);
            this.SubAccountCode = rs.GetInt32(2);
            // This depends on the two lines above it. It passes the display form of the account
            // code, not the raw column value, together with the sub code as text, so reordering
            // these assignments would resolve against the wrong values.
            this.SubAccountCodeCaption = AccountCodeResolver.ResolveSubAccountCode(this.AccountCode, this.SubAccountCode.ToString(), subAccountCodesDct);
            this.Supplier = rs.GetString(3);
            this.InvoiceNumber = rs.GetString(4);
            this.InvoiceDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(5));
            this.DatePaid = Date.DateFromString(rs.GetString(6));
            this.CheckNumber = rs.GetString(7);
            this.Amount = rs.GetDouble(8);
            this.Status = rs.GetString(9);
            this.DueDate = Date.DateFromString(rs.GetString(10));
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(MonthEndAccountsPayableByAccountCode).FullName);
        /// <summary>
        /// Exceptions are logged and never thrown, so a failure returns whatever rows were already
        /// read, possibly none. Passing null for either filter list removes that filter altogether.
        /// </summary>
        public static List<MonthEndAccountsPayableByAccountCode> Get(Date inMonthEndDate, List<String> inAccountCodes, List<Int32> inStores, Boolean combineStores)
        {
            var Ret = new List<MonthEndAccountsPayableByAccountCode>();
            // The month end is always the last day of the given month, so any date in the month
            // gives the same report. For example, a date of the 10th and a date of the 28th of the
            // same month produce identical results.
            var reportDate = Zenlavo.Model.Types.Date.LastDayOfMonth(inMonthEndDate);
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    SqlHelper.AddWithValue(cmd, "@MonthEndDate", reportDate);
                    // The Posted half of the query matches this value against the first six
                    // characters of Inv_Date to keep only invoices from the report month.
                    SqlHelper.AddWithValue(cmd, "@SubMonthEndDate", reportDate.ToYearMonth());
                    if (inAccountCodes != null)
                    {
                        // String.Replace replaces every occurrence, so the filter goes into both
                        // halves of the union. If only one half were filtered, the other half
                        // would return unfiltered rows.
                        cmd.CommandText = cmd.CommandText.Replace("^ActCode", " AND [APDetail].[Act] IN @ActCodes");
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@ActCodes", inAccountCodes);
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^ActCode", "");
                    }
                    if (inStores != null)
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^StoreCode", "AND [APDetail].[Store_Loc] IN @Stores ");
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inStores);
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^StoreCode", "");
                    }
                    // @C is passed to dbo.GetStore in both the select list and the Group By, so
                    // combining stores also merges the groups.
                    SqlHelper.AddWithValue(cmd, "@C", combineStores);
                    using (var rs = cmd.ExecuteReader())
                    {
                        // The lookup dictionaries are loaded once per call, after the query has
                        // run, and shared by every row built from it.
                        var storeDct = StoreResolver.GetStoresDct();
                        var subAccountCodesDct = AccountCodeResolver.GetSubAccountCodesDct(null);
                        var accountsDct = AccountCodeResolver.GetAccountCodesDct(null);
                        while (rs.Read())
                        {
                            Ret.Add(new MonthEndAccountsPayableByAccountCode(rs, storeDct, combineStores, accountsDct, subAccountCodesDct));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Both halves group the detail lines and drop any group whose amount rounds to zero. For
        /// example, lines of 10.00 and -10.00 on one invoice net to 0 and are left out. Because the
        /// status literal differs between the halves, UNION never merges an Open row with a Posted
        /// row.
        /// </summary>
        private static String BASE_QUERY = "Select dbo.GetStore([APDetail].[Store_Loc],@C),[APDetail].[Act],[APDetail].[Sub],[ActsPay].[Supplier],[ActsPay].[Inv_Num],[ActsPay].[Inv_Date], \r\n" +
            "    [ActsPay].[Date_Paid],[ActsPay].[Chk_Num],Sum([APDetail].[Amt]),'Open',[Due_Date] \r\n" +
            "    From [ActsPay] Join [APDetail] On [ActsPay].[SeqNum] = [APDetail].[APSeqNum] \r\n" +
            "    Where \r\n" +
            "    (Date_Paid = '' OR Date_Paid > @MonthEndDate) AND ([ActsPay].[Inv_Date] <= @MonthEndDate)  \r\n" +
            "    ^ActCode\r\n" +
            "    ^StoreCode\r\n" +
            "    Group By dbo.GetStore([APDetail].[Store_Loc],@C),[APDetail].[Act],[APDetail].[Sub],[ActsPay].[Supplier],[ActsPay].[Inv_Num],[ActsPay].[Inv_Date], \r\n" +
            "    [ActsPay].[Date_Paid],[ActsPay].[Chk_Num],[Due_Date]\r\n" +
            "    Having Round(Sum([APDetail].[Amt]),2) != 0\r\n" +
            "\r\n" +
            "    union\r\n" +
            "\r\n" +
            "    Select dbo.GetStore([APDetail].[Store_Loc],@C),[APDetail].[Act],[APDetail].[Sub],[ActsPay].[Supplier],[ActsPay].[Inv_Num],[ActsPay].[Inv_Date], \r\n" +
            "    [ActsPay].[Date_Paid],[ActsPay].[Chk_Num],Sum([APDetail].[Amt]),'Posted',[Due_Date] \r\n" +
            "    From [ActsPay] Join [APDetail] On [ActsPay].[SeqNum] = [APDetail].[APSeqNum] \r\n" +
            "    Where \r\n" +
            "    (Date_Paid != '' AND Date_Paid <= @MonthEndDate) AND (Substring(Inv_Date,1,6) = @SubMonthEndDate)\r\n" +
            "    ^ActCode\r\n" +
            "    ^StoreCode\r\n" +
            "    Group By dbo.GetStore([APDetail].[Store_Loc],@C),[APDetail].[Act],[APDetail].[Sub],[ActsPay].[Supplier],[ActsPay].[Inv_Num],[ActsPay].[Inv_Date], \r\n" +
            "    [ActsPay].[Date_Paid],[ActsPay].[Chk_Num],[Due_Date]\r\n" +
            "    Having Round(Sum([APDetail].[Amt]),2) != 0";


        /// <summary>
        /// SubAccountCodeCaption is not written. The stored store caption is turned back into a CSV
        /// store code before it is output.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("ReportType", this.ReportType);
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(this.Store));
            CSVOutput.AddColumn("Act Desc", this.AccountCode);
            CSVOutput.AddColumn("Sub Code", this.SubAccountCode);
            CSVOutput.AddColumn("Supplier", this.Supplier);
            CSVOutput.AddColumn("Inv Number", this.InvoiceNumber);
            CSVOutput.AddDateColumn("Inv Date", this.InvoiceDate);
            CSVOutput.AddDateColumn("Date Paid", this.DatePaid);
            CSVOutput.AddColumn("Check Num", this.CheckNumber);
            CSVOutput.AddColumn("Gross Amount", this.Amount);
            CSVOutput.AddDateColumn("Due Date", this.DueDate);
            CSVOutput.AddColumn("Status", this.Status);
            CSVOutput.WriteRec();
        }
    }
}
