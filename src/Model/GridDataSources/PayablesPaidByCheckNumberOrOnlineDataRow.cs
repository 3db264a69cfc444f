/*
 * Builds the detail rows of a payables report, one row per AP detail line, with group discount and
 * net totals and grand totals, and writes them as CSV. List runs the detail query through the find
 * object's filter, then calls CalcDiscountsAndNet, which reruns the same filter as a grouped query
 * and returns totals keyed by checking account plus either check number or, in online mode, AP
 * sequence number. List builds the same key for each detail row to copy its group's totals onto it
 * and sums each group once into grand totals stored on every row. inDoingOnline must select the
 * same key form in both steps, or no keys match.
 */
using NLog;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    public class PayablesPaidByCheckNumberOrOnlineDataRow : ICSVWriter
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PayablesPaidByCheckNumberOrOnlineDataRow).FullName);
        /// <summary>
        /// Yields one row per APDetail line, so an invoice with several lines appears several
        /// times, each with its own rounded Gross Amount. The left-joined columns are wrapped in
        /// IsNull so a missing remittance comment or supplier gives an empty string that GetString
        /// can read. The reader constructor reads ordinals 0 to 18 in this order.
        /// </summary>
        private static string BASE_QUERY = "Select [ActsPay].[Supplier], [ActsPay].[Inv_Num], [ActsPay].[Inv_Date], [ActsPay].[Date_Paid], "
                                         + " [APDetail].[Act], [APDetail].[Sub], ROUND([APDetail].[Amt], 2) As 'Gross Amount', "
                                         + " [ActsPay].[Seqnum], [ActsPay].[Chk_Num], [ActsPay].[Chk_Act], IsNull([Comments].[CommentBuffer],''),"
                                         + "Isnull([Supplier].[Pay_To],''), IsNull([Supplier].[Supl_Address1],''),IsNull([Supplier].[Supl_Address2],''), "
                                         + " IsNull([Supplier].[Supl_City_State],''),IsNull([Supplier].[Address1],''),IsNull([Supplier].[Address2],'')," +
                                           " IsNull([Supplier].[City_State],''),IsNull([Supplier].[SS_Number],'') " 
                                         + " From [dbo].[ActsPay]"
                                         + " JOIN [APDetail] On [ActsPay].[SeqNum] = [APDetail].[APSeqNum] "
                                         + " Left Outer JOIN [Comments] On [ActsPay].[Seqnum] = [Comments].[RecSeqnum] AND [Comments].[FileCode] = '001' AND [Comments].[AddlInfo] = 'REMIT' "
                                         + " Left Outer Join [Supplier] On [ActsPay].[Supplier] = [Supplier].[Supplier]";
        

        /// <summary>
        /// Leaves every field empty or 0; OnlineGroup is not set and stays null.
        /// </summary>
        public PayablesPaidByCheckNumberOrOnlineDataRow()
        {
            Supplier = "";
            InvoiceNumber = "";
            InvoiceDate = null;
            DatePaid = null;
            AccountCode = "";
            SubAccountCode = 0;
            GrossAmount = 0;
            APSeqnum = 0;
            CheckNumber = "";
            CheckAccountName = "";
            CheckAccount = "";
            RemittanceNote = "";
            DiscountTaken = 0;
            NetAmount = 0;
            GTDiscountTaken = 0;
            GTNetAmount = 0;
            
            PayTo = "";
            PayToAddress1 = "";
            PayToAddress2 = "";
            PayToCityState = "";
            SupplierAddress1 = "";
            SupplierAddress2 = "";
            CityState = "";
            AccountNumber = "";
        }

        /// <summary>
        /// Does not chain to the default constructor, so DiscountTaken, NetAmount and the grand
        /// totals stay 0 until List fills them, and CheckAccountName stays null when no dictionary
        /// is given.
        /// </summary>
        private PayablesPaidByCheckNumberOrOnlineDataRow(SqlDataReader rs, Dictionary<string, string> inAccountCodesDct)
        {
            Supplier = rs.GetString(0);
            InvoiceNumber = rs.GetString(1);
            InvoiceDate = Date.DateFromString(rs.GetString(2));
            DatePaid = Date.DateFromString(rs.GetString(3));
            AccountCode = rs.GetString(4);
            SubAccountCode = rs.GetInt32(5);
            GrossAmount = rs.GetDouble(6);
            APSeqnum = rs.GetInt32(7);
            // The AP sequence number as text, matching the key CalcDiscountsAndNet builds from
            // SeqNum in online mode.
            OnlineGroup = rs.GetInt32(7).ToString();
            CheckNumber = rs.GetString(8);
            CheckAccount = rs.GetString(9);
            // The remittance comment is stored as RTF and converted to HTML; with no matching
            // comment the query supplies an empty string.
            RemittanceNote = RtfHelper.RtfToHtml(rs.GetString(10)); 

            if (inAccountCodesDct != null)
            {
                // The checking account code at ordinal 9 is resolved to a display name through the
                // dictionary List loads once per call.
                CheckAccountName = AccountCodeResolver.ResolveDisplayAccountCode(rs.GetString(9), inAccountCodesDct, false);
            }
            PayTo = rs.GetString(11);
            // Ordinals 12 to 14 are the Supl_ address columns and 15 to 17 the plain address
            // columns; they land in the Supplier* and PayTo* properties respectively, and ordinal
            // 18, SS_Number, goes to AccountNumber.
            SupplierAddress1 = rs.GetString(12);
            SupplierAddress2 = rs.GetString(13);
            CityState = rs.GetString(14);
            PayToAddress1 = rs.GetString(15);
            PayToAddress2 = rs.GetString(16);
            PayToCityState = rs.GetString(17);
            AccountNumber = rs.GetString(18);
        }

        public string Supplier { get;set; }
        public string InvoiceNumber { get;set; }
        public Date InvoiceDate { get; set; }
        public Date DatePaid { get;set; }
        public string AccountCode { get;set; }
        public int SubAccountCode { get; set; }
        public double GrossAmount { get;set; }
        public int APSeqnum { get; set; }
        public string CheckNumber { get;set; }
        public string CheckAccountName { get; set; }
        public string CheckAccount { get; set;}

        // a calculated field since we don't know how to 
        // uniquely identify one stored procedure called online to another
        // doing this will allow us to lump all our online transactions into one
        public string OnlineGroup { get; set; }
        public string RemittanceNote { get; set; }
        public double DiscountTaken { get; set; }
        public double NetAmount { get; set; }
        
        /// <summary>
        /// Grand totals across all groups; every row from one List call holds the same two values.
        /// </summary>
        public double GTDiscountTaken { get; set; }
        public double GTNetAmount { get; set; }

        // addresses
        public string SupplierAddress1 { get; set; }
        public string SupplierAddress2 { get; set; }
        public string CityState { get; set; }
        public string PayTo { get; set; }
        public string PayToAddress1 { get; set; }
        public string PayToAddress2 { get; set; }
        public string PayToCityState { get; set; }
        public string AccountNumber { get; set; }
        

        /// <summary>
        /// Reads the detail rows, then stamps each one with its group's discount and net and with
        /// grand totals across all groups. Any failure in either query is logged and passed on to
        /// the caller.
        /// </summary>
        public static List<PayablesPaidByCheckNumberOrOnlineDataRow> List(PayablesPaidByCheckNumberOrOnlineFind inPRFind, bool inDoingOnline)
        {
            List<PayablesPaidByCheckNumberOrOnlineDataRow> retVal = new List<PayablesPaidByCheckNumberOrOnlineDataRow>();

            // Loaded before the try block, so a failure here is not logged by this method's catch.
            Dictionary<string, string> acctCodesDct = AccountCodeResolver.GetAccountCodesDct(null);
            Dictionary<string, PayableDiscountNetTotals> totalsDct = new Dictionary<string, PayableDiscountNetTotals>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    inPRFind.SqlCommand = cmd;
                    inPRFind.SqlCommand.CommandText = BASE_QUERY;
                    inPRFind.BuildFilter(false);
                    SqlHelper.DumpSqlCommand(inPRFind.SqlCommand, false);
                    using (SqlDataReader rs = inPRFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            PayablesPaidByCheckNumberOrOnlineDataRow pbcc =
                                new PayablesPaidByCheckNumberOrOnlineDataRow(rs, acctCodesDct);
                            retVal.Add(pbcc);
                        }
                    }

                    // Opens a second command while this one is still in use, repoints
                    // inPRFind.SqlCommand at it and rebuilds the filter there, so the totals cover
                    // the same invoices as the detail rows.
                    totalsDct = CalcDiscountsAndNet(inPRFind, inDoingOnline);
                    double discountTakenGTTotal = 0.0;
                    double netAmountGTTotal = 0.0;
                    Dictionary<string, string> dctIterated = new Dictionary<string, string>(); // only iterate the checking account/ pay to combination once for the total
                    String key = "";
                    // now fill out the discounts and net
                    foreach (PayablesPaidByCheckNumberOrOnlineDataRow payableDR in retVal)
                    {
                        // for the online stored procedure, there's an issue with the same check number
                        // can be used twice for two different transactions/people on the same check
                        // thus, we can't just use check number to uniquely identify a pay to for an online transaction
                        // to remedy this, we're using the APSeqnum -- but we only have that for online thus
                        // the boolean flag going in.  We'll need to revisit this if the sproc changes
                        if (!inDoingOnline)
                        {
                            key = payableDR.CheckAccount + "|" + payableDR.CheckNumber;
                        }
                        else
                        {
                            key = payableDR.CheckAccount + "|" + payableDR.OnlineGroup;          
                        }
                        // Rows whose key has no totals keep DiscountTaken and NetAmount at 0 and
                        // add nothing to the grand totals.
                        if (totalsDct.ContainsKey(key) == true)
                        {
                            payableDR.DiscountTaken = totalsDct[key].DiscountTaken;
                            payableDR.NetAmount = totalsDct[key].NetAmount;

                            // Many detail rows share a key, so each group is added once. For
                            // example, two rows under 1000|5021 with a discount of 2.01 and one
                            // row under 1000|5022 with 1.50 give a grand total of 3.51, not 5.52.
                            if (!dctIterated.ContainsKey(key))
                            {
                                discountTakenGTTotal += MathHelper.Round(totalsDct[key].DiscountTaken, 2);
                                netAmountGTTotal += MathHelper.Round(totalsDct[key].NetAmount, 2);
                                dctIterated.Add(key, key);
                            }
                        }
                    }

                    foreach (PayablesPaidByCheckNumberOrOnlineDataRow payableDR in retVal)
                    {
                        // A second pass is needed because the grand totals are only known after
                        // every row has been seen; each row gets the same rounded values.
                        payableDR.GTDiscountTaken = MathHelper.Round(discountTakenGTTotal, 2);
                        payableDR.GTNetAmount = MathHelper.Round(netAmountGTTotal, 2);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Failed to list payables paid by check number or online");
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Returns discount and net totals keyed by Chk_Act, a '|' and either Chk_Num or, when
        /// inDoingOnline is set, SeqNum as text. It replaces inPRFind.SqlCommand with a command
        /// disposed on return, and catches nothing, so errors reach the caller.
        /// </summary>
        public static Dictionary<string, PayableDiscountNetTotals> CalcDiscountsAndNet(PayablesPaidByCheckNumberOrOnlineFind inPRFind, bool inDoingOnline)
        {
            PayablesPaidByCheckNumberOrOnlineFind prFind = inPRFind;
            Dictionary<string, PayableDiscountNetTotals> retVal = new Dictionary<string, PayableDiscountNetTotals>();
            // group by checking account and check number
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                prFind.SqlCommand = cmd;
                if (!inDoingOnline)
                {
                    // Each invoice's discount is rounded to cents before summing, and its net is
                    // the invoice amount less that rounded discount. For example, 100.25
                    // discountable at 0.02 gives 2.01 and 98.24, and 50 discountable plus 10
                    // non-discountable at 0.02 gives 1.00 and 59.00, so the group totals are 3.01
                    // and 157.24.
                    prFind.SqlCommand.CommandText = "Select [ActsPay].[Chk_Num], [ActsPay].[Chk_Act], ROUND(SUM(ROUND([ActsPay].[Disc_Rate] * [ActsPay].[Discountable],2)),2), "
                                                  + "ROUND(SUM([ActsPay].[Non_Disc] + [ActsPay].[Discountable] - ROUND([ActsPay].[Disc_Rate] * [ActsPay].[Discountable], 2)),2) "
                                                  + "From [dbo].[ActsPay] ";
                    prFind.BuildFilter(false);
                    // GROUP BY is appended only after BuildFilter because the filter's WHERE text
                    // has to come before it.
                    prFind.SqlCommand.CommandText += " Group By [ActsPay].[Chk_Act],[ActsPay].[Chk_Num] ";
                }
                else
                {
                    // Grouping by SeqNum gives one total per AP sequence number, matching
                    // OnlineGroup on the detail rows.
                    prFind.SqlCommand.CommandText = "Select [ActsPay].[SeqNum], [ActsPay].[Chk_Act], ROUND(SUM(ROUND([ActsPay].[Disc_Rate] * [ActsPay].[Discountable],2)),2), "
                                                  + "ROUND(SUM([ActsPay].[Non_Disc] + [ActsPay].[Discountable] - ROUND([ActsPay].[Disc_Rate] * [ActsPay].[Discountable], 2)),2) "
                                                  + "From [dbo].[ActsPay] ";
                    prFind.BuildFilter(false);
                    prFind.SqlCommand.CommandText += " Group By [ActsPay].[Chk_Act],[ActsPay].[SeqNum] ";
                }
                SqlHelper.DumpSqlCommand(prFind.SqlCommand, false);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        // Chk_Num is read as a string and SeqNum as an int, so the read type
                        // depends on the mode; if a key repeats, the first row's totals are kept.
                        string key = rs.GetString(1) + "|" + (!inDoingOnline ? rs.GetString(0) : rs.GetInt32(0).ToString());
                        PayableDiscountNetTotals pdnt = new PayableDiscountNetTotals(rs.GetDouble(2), rs.GetDouble(3));
                        if (!retVal.ContainsKey(key))
                        {
                            retVal[key] = pdnt;
                        }
                    }
                }
            }

            return retVal;
        }

        #region ICSVWriter Members
        public void GetTotals(PayablesPaidByCheckNumberOrOnlineFind inPRFind)
        {
        }
        
        /// <summary>
        /// Column names and order here define the CSV layout; Store is always 0, Trans Date always
        /// empty, and the check number is written twice, as Check Number and Check Num.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            /*
             *  Store #, Check Number, Payment Type, Supplier, Inv Number, Inv Date, Trans Date, Date Paid, Check Num,
             *  Gross Amount, GLCode, Disc. Amt, Net Amt.
            */

            CSVOutput.AddColumn("Store", 0);
            CSVOutput.AddColumn("Check Number", CheckNumber);
            CSVOutput.AddColumn("Payment Type", AccountCode);
            CSVOutput.AddColumn("Sub Code", SubAccountCode);
            CSVOutput.AddColumn("Supplier", Supplier);
            CSVOutput.AddColumn("Inv Number", InvoiceNumber);
            CSVOutput.AddColumn("Inv Date", InvoiceDate);
            CSVOutput.AddColumn("Trans Date", "");
            CSVOutput.AddColumn("Date Paid", DatePaid);
            CSVOutput.AddColumn("Check Num", CheckNumber);
            CSVOutput.AddColumn("Gross Amount", GrossAmount);
            // GLCode is derived from AccountCode through the resolver rather than read from its
            // own column.
            CSVOutput.AddColumn("GLCode", AccountCodeResolver.GetAccountCodeFromResolvedString(AccountCode));
            CSVOutput.AddColumn("Disc Amt", DiscountTaken);
            CSVOutput.AddColumn("Net Amt", NetAmount);
            CSVOutput.AddColumn("Checking Account", CheckAccount);
            CSVOutput.AddColumn("SupplierAddress1", SupplierAddress1);
            CSVOutput.AddColumn("SupplierAddress2", SupplierAddress2);
            CSVOutput.AddColumn("SupplierCityState", CityState);
            CSVOutput.AddColumn("PayTo", PayTo);
            CSVOutput.AddColumn("PayToAddress1", PayToAddress1);
            CSVOutput.AddColumn("PayToAddress2", PayToAddress2);
            CSVOutput.AddColumn("PayToCityState", PayToCityState);
            CSVOutput.AddColumn("TaxID", AccountNumber);
            CSVOutput.WriteRec();
        }
        #endregion
    }

    /// <summary>
    /// Discount and net totals of one group, produced by CalcDiscountsAndNet and copied onto detail
    /// rows by List.
    /// </summary>
    public class PayableDiscountNetTotals
    {
        public PayableDiscountNetTotals()
        {
            this.DiscountTaken = 0.0;
            this.NetAmount = 0.0;
        }

        public PayableDiscountNetTotals(double inDiscountTaken, double inNetAmount)
        {
            this.DiscountTaken = inDiscountTaken;
            this.NetAmount = inNetAmount;
        }

        public double DiscountTaken { get; set; }
        public double NetAmount { get; set; }
    }
}
