/*
 * Loads invoice rows from the Header table for accounts-receivable statements and aging reports,
 * ages each one, and works out group percentages. List runs BASE_QUERY through the find object's
 * filter and builds one row per record with the reader constructor. CreateStatementReportList then
 * adds headers, retainage, add-on and credit memo totals, remarks, last receipt dates and customer
 * terms to those rows. It ages each row through AgeAR and keeps only rows with a balance or a
 * retainage amount. GetAgingReportData adds store and inner-group percentages and aging comments,
 * and GetStatementReportData groups the rows by customer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using NLog;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// One invoice line on a statement or aging report. Its amounts start as zeros from the query
    /// and are filled in later by CreateStatementReportList.
    /// </summary>
    public class StatementDataRow
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(StatementDataRow).FullName);
        /// <summary>
        /// The reader constructor reads these columns by position, so the column order is a
        /// contract. The 0.0 and '' literals hold slots for values computed later, keeping every
        /// later ordinal fixed; adding or removing a column shifts all of them. Job_Name appears
        /// twice, at ordinal 6 for ShipToName and at 51 for JobName. The correlated Comments
        /// subquery supplies ordinal 52 (CustomerNote), and P_Type at 53 becomes MemberType. The
        /// LEFT OUTER JOINs keep a header with no matching customer, store or member row, and
        /// ISNULL or COALESCE turn the missing values into '' or 0.
        /// </summary>
        private static string BASE_QUERY = "SELECT"
                                           + " Round([Header].[Balance],2)"
                                           + ", 0.0"
                                           + ", 0.0"
                                           + ", 0.0"
                                           + ", 0.0"
                                           + ", [Header].[Inv_Num]"
                                           + ", [Header].[Job_Name]"
                                           + ", [Header].[JobNumber]"
                                           + ", [Header].[LongPONum]"
                                           + ", [Header].[JobAddr1]"
                                           + ", 0.0"
                                           + ", 0.0"
                                           + ", 0.0"
                                           + ", 0.0"
                                           + ", ''" // LastDelDate
                                           + ", [Header].[Cust_Name]"
                                           + ", [Header].[Cust_Addr1]"
                                           + ", [Header].[Cust_Addr2]"
                                           + ", [Header].[Cust_City]"
                                           + ", [Header].[Cust_State]"
                                           + ", [Header].[Cust_Zip]"
                                           + ", ''" // OrderCityStateZip = OrderCity + ", " + OrderState + " " + OrderZip
                                           + ", 0.0 As 'AmountDue'"
                                           + ", 0.0" // GrandTotal
                                           + ", ISNULL([Store].[StoreName],'')"
                                           + ", [Header].[Store]"
                                           + ", ISNULL([Store].[Address1],'')"
                                           + ", ISNULL([Store].[Address2],'')"
                                           + ", ISNULL([Store].[City],'')"
                                           + ", ISNULL([Store].[State],'')"
                                           + ", ISNULL([Store].[Zip],'')"
                                           + ", ''" // storeCSZ
                                           + ", [Header].[Telephone1]"
                                           + ", [Header].[DateEntered]"
                                           + ", 0.0" // Discount Amount
                                           + ", 0.0" // Discounted Amount
                                           + ", ISNULL([Customer].[TermDays],0)"
                                           + ", [Header].[Seqnum]" //Header Seqnum
                                           + ", ''" // BillingGroup
                                           + ", ''"
                                           + ", ''"
                                           + ", ISNULL([Customer].[StatementEmail],'')"
                                           + ", [Header].[CustSeqNum]"
                                           + ", 0.0" //discountedAmount
                                           + ", 0.0" //amountPaidByCust
                                           + ", [Header].[Due_Date]"
                                           + ", 0.0" //days_to_pay_num
                                           + ", 0.0"
                                           + ", [Header].[Salesman1]"
                                           + ", [Header].[Salesman2]"
                                           + ", ISNULL(c2.[MemberName],'') As 'Referring Member'"
                                           + ", [Header].[Job_Name]"
                                           + ", COALESCE((SELECT [CommentBuffer] FROM [Comments] WITH(NOLOCK) WHERE [FileCode]='039' AND [RecSeqNum]=[Header].[CustSeqNum]),'')"
                                           + ", IsNull([Customer].[P_Type],'')"
                                           + " FROM [dbo].[Header] WITH(NOLOCK)"
                                           + " LEFT OUTER JOIN [Customer] WITH(NOLOCK) ON [Header].[CustSeqNum] = [Customer].[Seqnum]"
                                           + " LEFT OUTER JOIN [Store] WITH(NOLOCK) ON [Header].[Store] = [Store].[STORE]"
                                           + " LEFT OUTER JOIN [rf_vMemberClientList] c2 WITH(NOLOCK) ON [c2].[CustSeqnum] = [Header].[CustSeqnum]";

        /// <summary>
        /// Rounded Header.Balance straight from the query, unlike Balance, which is recomputed from
        /// the aged periods.
        /// </summary>
        public double BalanceTotal { get; set; }
        /// <summary>
        /// Period1 to Period4 hold the aged amounts from AgeAR's DeliveredAge1 to DeliveredAge4.
        /// They stay 0 until CreateStatementReportList ages the row.
        /// </summary>
        public double Period1 { get; set; }
        public double Period2 { get; set; }
        public double Period3 { get; set; }
        public double Period4 { get; set; }
        public string InvoiceNumber { get; set; }
        public string ShipToName { get; set; }
        public string JobNumber { get; set; }
        public string PONumber { get; set; }
        public string ShipToAddress1 { get; set; }
        public double Charges { get; set; }
        public double FinanceCharges { get; set; }
        public double Payments { get; set; }
        /// <summary>
        /// Sum of the four aged periods. It decides whether the row survives the final filter and
        /// feeds every total in CalculateTotals.
        /// </summary>
        public double Balance { get; set; }
        public Date LastDeliveryDate { get; set; }
        public string CustomerName { get; set; }
        public string OrderAddress1 { get; set; }
        public string OrderAddress2 { get; set; }
        public string OrderCity { get; set; }
        public string OrderState { get; set; }
        public string OrderZip { get; set; }
        /// <summary>
        /// Built as "City, State Zip" by the reader constructor, so an empty city still leaves a
        /// leading ", ".
        /// </summary>
        public string OrderCityStateZip { get; set; }
        public double AmountDue { get; set; }
        public double GrandTotal { get; set; }
        public string StoreName { get; set; }
        public int Store { get; set; }
        public string StoreAddress1 { get; set; }
        public string StoreAddress2 { get; set; }
        public string StoreCity { get; set; }
        public string StoreState { get; set; }
        public string StoreZip { get; set; }
        public string StoreCityStateZip { get; set; }
        public string Telephone1 { get; set; }
        public Date DateEntered { get; set; }
        public double DiscountAmount { get; set; }
        /// <summary>
        /// Set only when ShowRetainage is on and the invoice has a retainage record; otherwise
        /// null.
        /// </summary>
        public RetainageInfo RetainageInformation { get; set; }
        public int TermDays { get; set; }
        public int HeaderSeqNum { get; set; }
        /// <summary>
        /// Taken from the retainage record's BillingGroupName. With the BillingGroup inner group,
        /// rows left empty here are removed.
        /// </summary>
        public string BillingGroup { get; set; }
        public string StatementEmail { get; set; }
        public int CustomerSeqNum { get; set; }
        public double DiscountedAmount { get; set; }
        /// <summary>
        /// TotalPaid minus discount, whereas Payments is TotalPaid plus discount.
        /// </summary>
        public double AmountPaidByCustomer { get; set; }
        public Date DueDate { get; set; }
        public int DaysToPay { get; set; }
        public double AddOnAmount { get; set; }
        public double CreditMemoAmount { get; set; }
        /// <summary>
        /// True only when the find asks to age by due date.
        /// </summary>
        public bool AgeByDueDate { get; set; }
        /// <summary>
        /// Null from the default constructor, an empty list from the reader constructor, and
        /// replaced by bulk-fetched remarks when any are requested.
        /// </summary>
        public List<CMNOTES> Remarks { get; set; }
        /// <summary>
        /// Settable only inside this class. CreateStatementReportList drops rows that end up with
        /// no Header.
        /// </summary>
        public Header Header { get; private set; }

        /// <summary>
        /// Customer name and sequence number joined with "|", e.g. "North Yard" with 42 gives
        /// "North Yard|42". The number keeps two customers with the same name apart when grouping.
        /// </summary>
        public string CustomerGrouping
        {
            get
            {
                return this.CustomerName + "|" + this.CustomerSeqNum.ToString();
            }
        }

        // For the AgingReport
        public string Salesperson1 { get; set; }
        public string Salesperson2 { get; set; }

        public string JobName { get; set; }
        /// <summary>
        /// Store percentages are replaced by the inner group's share of the store total whenever an
        /// inner group applies.
        /// </summary>
        public double Period1PercentTotalForStore { get; set; }
        public double Period2PercentTotalForStore { get; set; }
        public double Period3PercentTotalForStore { get; set; }
        public double Period4PercentTotalForStore { get; set; }
        public double TotalPercentForStore { get; set; }
        public double Period1PercentTotalForInnerGroup { get; set; }
        public double Period2PercentTotalForInnerGroup { get; set; }
        public double Period3PercentTotalForInnerGroup { get; set; }
        public double Period4PercentTotalForInnerGroup { get; set; }
        /// <summary>
        /// Fixed at 100 for any row whose inner-group key is found.
        /// </summary>
        public double TotalPercentForInnerGroup { get; set; }
        public string ReferringMember { get; set; }
        public MemberType MemberType { get; set; }
        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }
        /// <summary>
        /// Filled by GetAgingNotes from comments keyed on HeaderSeqNum; null when none exist.
        /// </summary>
        public CommentsBuffer AgingComment { get; set; }
        public string CustomerNote { get; set; }

        /// <summary>
        /// Produces a row with empty strings, zero amounts, null dates and a Standalone member
        /// type. Remarks, Period and percentage fields keep their defaults here.
        /// </summary>
        public StatementDataRow()
        {
            this.BalanceTotal = 0;
            this.Period1 = 0;
            this.Period2 = 0;
            this.Period3 = 0;
            this.Period4 = 0;
            this.InvoiceNumber = "";
            this.ShipToName = "";
            this.JobNumber = "";
            this.PONumber = "";
            this.ShipToAddress1 = "";
            this.Charges = 0; 
            this.FinanceCharges = 0;
            this.Payments = 0;
            this.Balance = 0;
            this.LastDeliveryDate = null;
            this.CustomerName = "";
            this.OrderAddress1 = "";
            this.OrderAddress2 = "";
            this.OrderCity = "";
            this.OrderState = "";
            this.OrderZip = "";
            this.OrderCityStateZip = "";
            this.AmountDue = 0;
            this.GrandTotal = 0;
            this.StoreName = "";
            this.Store = 0;
            this.StoreAddress1 = "";
            this.StoreAddress2 = "";
            this.StoreCity = "";
            this.StoreState = "";
            this.StoreZip = "";
            this.StoreCityStateZip = "";
            this.Salesperson1 = "";
            this.Salesperson2 = "";
            this.Telephone1 = "";
            this.DateEntered = null;
            this.DiscountAmount = 0;
            this.RetainageInformation = null;
            this.TermDays = 0;
            this.HeaderSeqNum = 0;
            this.MemberType = Model.Flags.MemberType.Standalone;
            this.BillingGroup = "";
            this.StatementEmail = "";
            this.CustomerSeqNum = 0;
            this.DiscountedAmount = 0;
            this.AmountPaidByCustomer = 0;
            this.DueDate = null;
            this.DaysToPay = 0;
            this.AgeByDueDate = false;
            this.JobName = "";
            this.ReferringMember = "";
            this.Header = null;
            this.Period1PercentTotalForStore = 0;
            this.Period2PercentTotalForStore = 0;
            this.Period3PercentTotalForStore = 0;
            this.Period4PercentTotalForStore = 0;
            this.TotalPercentForStore = 0;
            this.Period1PercentTotalForInnerGroup = 0;
            this.Period2PercentTotalForInnerGroup = 0;
            this.Period3PercentTotalForInnerGroup = 0;
            this.Period4PercentTotalForInnerGroup = 0;
            this.TotalPercentForInnerGroup = 0;
            this.AgingComment = null;
            this.CustomerNote = "";
        }

        /// <summary>
        /// Reads one BASE_QUERY record by ordinal. The skipped ordinals are the placeholder
        /// columns, whose values are computed later rather than read. Each Get call expects the
        /// column's SQL type to match and a non-null value, which the ISNULL and COALESCE wrappers
        /// in the query provide for joined columns. The store captions come from the shared store
        /// dictionary, resolved for the store number read at ordinal 25.
        /// </summary>
        public StatementDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT, bool inCombine)
        {
            this.BalanceTotal = rs.GetDouble(0);
            this.Period1 = 0;
            this.Period2 = 0;
            this.Period3 = 0;
            this.Period4 = 0;
            this.InvoiceNumber = rs.GetString(5);
            this.ShipToName = rs.GetString(6);
            this.JobNumber = rs.GetString(7);
            this.PONumber = rs.GetString(8);
            this.ShipToAddress1 = rs.GetString(9);
            this.Charges = 0;
            this.FinanceCharges = 0;
            this.Payments = 0;
            this.Balance = 0;
            this.LastDeliveryDate = null;

            this.CustomerName = rs.GetString(15);
            this.OrderAddress1 = rs.GetString(16);
            this.OrderAddress2 = rs.GetString(17);
            this.OrderCity = rs.GetString(18);
            this.OrderState = rs.GetString(19);
            this.OrderZip = rs.GetString(20);
            // Composed here because the query column at ordinal 21 is only a placeholder.
            this.OrderCityStateZip = this.OrderCity + ", " + this.OrderState + " " + this.OrderZip;
            this.AmountDue = 0;
            this.GrandTotal = 0;

            this.StoreName = rs.GetString(24);
            this.Store = rs.GetInt32(25);
            this.StoreAddress1 = rs.GetString(26);
            this.StoreAddress2 = rs.GetString(27);
            this.StoreCity = rs.GetString(28);
            this.StoreState = rs.GetString(29);
            this.StoreZip = rs.GetString(30);
            this.StoreCityStateZip = this.StoreCity + ", " + this.StoreState + " " + this.StoreZip;
            this.Telephone1 = rs.GetString(32);
            // Dates arrive as strings and are parsed by Date.DateFromString.
            this.DateEntered = Date.DateFromString(rs.GetString(33));
            this.DiscountAmount = 0;
            this.RetainageInformation = null;
            this.TermDays = rs.GetInt32(36);
            this.HeaderSeqNum = rs.GetInt32(37);
            this.BillingGroup = "";
            this.StatementEmail = rs.GetString(41);
            this.CustomerSeqNum = rs.GetInt32(42);
            this.DiscountedAmount = 0;
            this.AmountPaidByCustomer = 0;
            this.DueDate = Date.DateFromString(rs.GetString(45));
            this.AgeByDueDate = false;

            this.Salesperson1 = rs.GetString(48);
            this.Salesperson2 = rs.GetString(49);

            this.Remarks = new List<CMNOTES>();
            this.ReferringMember = rs.GetString(50);
            this.JobName = rs.GetString(51);

            // inCombine is passed through so the resolver can choose captions for combined stores.
            StoreDisplay sd = StoreResolver.ResolveDisplayStore(this.Store, inStoreDCT, inCombine);
            this.StoreCaptionLong = sd.StoreCaptionLong;
            this.StoreCaptionShort = sd.StoreCaptionShort;
            this.CustomerNote = rs.GetString(52);
            // Converts the customer's P_Type text into a MemberType. List reads this value when
            // filtering for the Main inner group.
            this.MemberType = MemberTypeExtension.FromDatabaseString(rs.GetString(53));
        }

        /// <summary>
        /// Runs the base query filtered by the find object and returns one row per record. Any
        /// exception while building, running or reading the command is caught, and an empty list is
        /// returned instead of a partial one. The command comes from DbLogon and is disposed when
        /// the method ends. The reader is closed before that happens.
        /// </summary>
        public static List<StatementDataRow> List(ARStatementFind inStatementFind)
        {
            List<StatementDataRow> retVal = new List<StatementDataRow>();
            try
            {
                using (var sc = DbLogon.SqlCommand)
                {
                    // The find object keeps a reference to this command, so BuildFilter works on
                    // the same command that is executed below.
                    inStatementFind.SqlCommand = sc;
                    // The result is written back into the static field, so the replacement
                    // persists for every later call in the process.
                    BASE_QUERY = BASE_QUERY.Replace("CombineStores", inStatementFind.CombineStores ? "1" : "0");
                    inStatementFind.SqlCommand.CommandText = BASE_QUERY;
                    // Called once the command already holds the base query text.
                    inStatementFind.BuildFilter(false);

                    // The store dictionary is loaded once and shared by every row for caption
                    // lookups.
                    Dictionary<int, StoreDisplay> storesDct = StoreResolver.GetStoresDct();
                    SqlHelper.DumpSqlCommand(inStatementFind.SqlCommand, false);

                    using (SqlDataReader rs = inStatementFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            StatementDataRow row = new StatementDataRow(rs, storesDct, inStatementFind.CombineStores);
                            // With the Main inner group, only customers whose member type is not
                            // Standalone are kept; every other grouping keeps all rows.
                            if (inStatementFind.AgeingInnerGroup == AgingInnerGroup.Main)
                            {
                                if (row.MemberType != MemberType.Standalone)
                                {
                                    retVal.Add(row);
                                }
                            }
                            else
                            {
                                retVal.Add(row);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Discards any rows gathered before the failure.
                retVal = new List<StatementDataRow>();
            }
            return retVal;
        }

        /// <summary>
        /// Builds the full statement list. It loads the rows with List, then bulk-loads headers,
        /// retainage, add-on and credit memo totals, remarks, last receipt dates and customer
        /// terms, each keyed by invoice number, header sequence number or customer sequence number.
        /// Each row that has a Header is then aged, and it is kept only if its rounded balance or
        /// its retainage amount is nonzero.
        /// </summary>
        public static List<StatementDataRow> CreateStatementReportList(ARStatementFind inFind)
        {
            List<StatementDataRow> invoices = new List<StatementDataRow>();
            List<int> headerSeqNums = new List<int>();
            Dictionary<string, Header> invoice_header_lookup = new Dictionary<string, Header>();
            Dictionary<string, RetainageInfo> retainageLookup = null;


            invoices = StatementDataRow.List(inFind);           

            foreach(StatementDataRow r in invoices)
            {
                headerSeqNums.Add(r.HeaderSeqNum);
            }
            // Headers are indexed by invoice number. If two headers share an Inv_Num, the one
            // returned later replaces the earlier one.
            foreach(Header hdr in Header.Get(headerSeqNums))
            {
                                
                if (invoice_header_lookup.ContainsKey(hdr.Inv_Num)) {
                    invoice_header_lookup[hdr.Inv_Num] = hdr;
                } else {
                    invoice_header_lookup.Add(hdr.Inv_Num, hdr);
                }
            }

            // Keyed by invoice number. Null means no lookup is available, and every retainage step
            // below is skipped.
            retainageLookup = RetainageInfo.GetRetainageInfoList(headerSeqNums);
            if (retainageLookup != null) {
    			//We need to calculate the retainage amount so set it in the retainage lookup
    			foreach (KeyValuePair<string, RetainageInfo> retainageInfo in retainageLookup) {
    				// Reset for each entry, so a retainage record with no matching header gets an
    				// amount of 0.
    				double grandInvTotal = 0;
    				string invNum = retainageInfo.Key;
    				RetainageInfo ri = retainageInfo.Value;
    				if (ri.RetainagePercent != 0) {
    					if (invoice_header_lookup.ContainsKey(invNum)) {
    						grandInvTotal = invoice_header_lookup[invNum].Grand_Inv_Total;
    					}
    					// For example, a Grand_Inv_Total of 1000 with a RetainagePercent of 0.1
    					// gives 100. A percent of 0 leaves RetainageAmount as loaded.
    					ri.RetainageAmount = MathHelper.Round(grandInvTotal * ri.RetainagePercent, 2);
    				}

    			}
    		}

            // Keyed by header sequence number rather than invoice number.
            Dictionary<int, AddOnCreditMemoInfo> aocm_lookup = AddOnCreditMemoInfo.GetAOCMInfo(headerSeqNums);
			Dictionary<int, List<CMNOTES>> remarks = null;
			// Remarks are fetched only when the find lists remark types to print; otherwise
			// Remarks keeps its constructor value.
			if (inFind.RemarksToPrint != null && inFind.RemarksToPrint.Count > 0) {
				remarks = CMNOTES.BulkGetRemarks(SourceDestinationTable.Header, inFind.RemarksToPrint, headerSeqNums);
			}

            foreach (StatementDataRow data in invoices)
            {
                if (inFind.AgeBy == AgeByType.Due)
                {
                    data.AgeByDueDate = true;
                }

                // BillingGroup is copied even when ShowRetainage is off. Only RetainageInformation
                // depends on that flag.
                if (retainageLookup != null && retainageLookup.ContainsKey(data.InvoiceNumber))
                {
                    if (inFind.ShowRetainage)
                    {
                        data.RetainageInformation = retainageLookup[data.InvoiceNumber];
                    }
                    data.BillingGroup = retainageLookup[data.InvoiceNumber].BillingGroupName;
                }
                if (invoice_header_lookup.ContainsKey(data.InvoiceNumber))
                {
                    data.Header = invoice_header_lookup[data.InvoiceNumber];
                }
                if (aocm_lookup.ContainsKey(data.HeaderSeqNum))
                {
                    data.AddOnAmount = aocm_lookup[data.HeaderSeqNum].AddOnTotal;
                    data.CreditMemoAmount = aocm_lookup[data.HeaderSeqNum].CreditMemoTotal;
                }
				if (remarks != null && remarks.ContainsKey(data.HeaderSeqNum)) {
					data.Remarks = remarks[data.HeaderSeqNum];
				}
			}

            // Runs before aging, so rows without a billing group never reach the aging step.
            if (inFind.AgeingInnerGroup == AgingInnerGroup.BillingGroup)
            {
                // Iterates over a copy made by ToList, because removing from the list being
                // enumerated would throw.
                foreach (StatementDataRow data in invoices.ToList())
                {
                    if (string.IsNullOrEmpty(data.BillingGroup))
                    {
                        invoices.Remove(data);
                    }
                }
            }

            // Last payment date per invoice, limited to invoice types '', 'O' or 'L' whose rounded
            // header balance is nonzero. GROUP BY yields one row per invoice, and the ContainsKey
            // check keeps the first value should a duplicate appear.
            Dictionary<string, Date> lastReceiptDates = new Dictionary<string, Date>();
            using (var sc = DbLogon.SqlCommand)
            {
                sc.CommandText = "SELECT [Receipt].[Inv_Num],Max([Pay_Date]) FROM [dbo].[Receipt] WITH(NOLOCK) JOIN [Header] WITH(NOLOCK) ON [Header].[Inv_Num] = [Receipt].[Inv_Num] WHERE [Header].[Inv_Type] IN ('','O','L') AND ROUND([Header].[Balance],2) != 0 GROUP BY [Receipt].[Inv_Num]";

                using (SqlDataReader rs = sc.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        string invNum = rs.GetString(0);
                        Date d = Date.DateFromString(rs.GetString(1));
                        if (!lastReceiptDates.ContainsKey(invNum))
                        {
                            lastReceiptDates.Add(invNum, d);
                        }
                    }
                }

            }

            // Customer sequence number mapped to a (TermDays, StatementEMail) pair, re-read here
            // to refresh the values taken from the base query.
            Dictionary<int, Tuple<int, string>> customerInfo = new Dictionary<int, Tuple<int, string>>();
            List<int> customerSeqNums = new List<int>();
            foreach(StatementDataRow dr in invoices)
            {
                // Rows with customer sequence 0 are left out of the lookup, and the query is
                // skipped when no customers remain.
                if(dr.CustomerSeqNum != 0)
                {
                    customerSeqNums.Add(dr.CustomerSeqNum);
                }
            }

            if(customerSeqNums.Count != 0)
            {
                using (var sc = DbLogon.SqlCommand)
                {
                    sc.CommandText = "SELECT [Customer].[SeqNum],[Customer].[TermDays],[Customer].[StatementEMail] From [Customer] Where 1=1";
                    // Adds an IN filter on Customer.SeqNum for the collected numbers to the "Where
                    // 1=1" text.
                    SqlHelper.AddSqlInClause<int>(sc, "@P1", "[Customer].[SeqNum]", customerSeqNums, true, false);

                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            int c_seqnum = rs.GetInt32(0);
                            int c_term_days = rs.GetInt32(1);
                            string c_email = rs.GetString(2);
                            // Keeps the first row for each customer if any repeats.
                            if (!customerInfo.ContainsKey(c_seqnum))
                            {
                                customerInfo.Add(c_seqnum, new Tuple<int, string>(c_term_days, c_email));
                            }
                        }
                    }
                }
            }
            List<StatementDataRow> filteredInvoices = new List<StatementDataRow>();
            foreach (StatementDataRow dataRow in invoices)
            {
                // Rows without a Header are never added to filteredInvoices and are therefore
                // dropped from the result.
                if (dataRow.Header != null)
                {
                    AgeARParameters ap = new AgeARParameters();

                    ap.AgeFromDate = inFind.AgeFrom;
                    ap.DiscountAmount = dataRow.DiscountAmount;
                    ap.AmountPaid = dataRow.Header.Tot_Pay;
                    ap.Balance = dataRow.Header.Balance;
                    ap.DueDate = dataRow.Header.Due_Date;
                    ap.OrderAgeFrom = dataRow.Header.AgeFrom; /// age_from_date from header...
                    ap.CurrentFinanceCharges = 0;
                    ap.InvoiceTotal = dataRow.GrandTotal;
                    ap.InvoicePrintDate = dataRow.Header.InvPrtDate;
                    ap.InvoiceDate = dataRow.Header.Inv_Date;
                    ap.InvoiceNumber = dataRow.Header.Inv_Num;
                    ap.OrderSeqnum = dataRow.Header.SeqNum;
                    ap.InvoiceType = InvoiceTypeMethods.GetInvoiceType(dataRow.Header.Inv_Type);
                    ap.IsPartialBill = dataRow.Header.PartialBill == 1 ? true : false;
                    ap.TotalFinanceCharges = dataRow.Header.Tot_FC_Charge;  // the total fc charge from header for the invoice.

                    ap.Period1Start = inFind.Period1Start;
                    // A zero period start falls back to 31, 61 and 91 days for periods 2 to 4.
                    // Period1Start is passed through unchanged.
                    ap.Period2Start = inFind.Period2Start != 0 ? inFind.Period2Start : 31;
                    ap.Period3Start = inFind.Period3Start != 0 ? inFind.Period3Start : 61;
                    ap.Period4Start = inFind.Period4Start != 0 ? inFind.Period4Start : 91;

                    ap.AgeByType = inFind.AgeBy;
                    ap.AgeClaims = false;
                    
                    ap.AgeRetainage = inFind.ShowRetainage;
                    ap.RetainageInfo = dataRow.RetainageInformation;
                    // Invoices with no receipt in the lookup leave ReceiptPayDate unset.
                    if (lastReceiptDates.ContainsKey(ap.InvoiceNumber)) {
						ap.ReceiptPayDate = lastReceiptDates[ap.InvoiceNumber];
					}
					
                    AgeAR aging = new AgeAR(ap);
                    ARData arData = aging.GetARData();

                    dataRow.DaysToPay = arData.DaysToPay;
                    dataRow.Period1 = arData.DeliveredAge1;
                    dataRow.Period2 = arData.DeliveredAge2;
                    dataRow.Period3 = arData.DeliveredAge3;
                    dataRow.Period4 = arData.DeliveredAge4;

                    // When AgeAR reports a non-default age type, Charges is the sum of the four
                    // aged periods. Otherwise it is AgeAR's TotalBilled.
                    if(arData.AgeByType != default(AgeByType))
                    {
                        dataRow.Charges = dataRow.Period1 + dataRow.Period2 + dataRow.Period3 + dataRow.Period4;
                    }
                    else
                    {
                        dataRow.Charges = arData.TotalBilled;
                    }

                    dataRow.FinanceCharges = dataRow.Header.Tot_FC_Charge;
                    dataRow.Payments = arData.DiscountAmount + arData.TotalPaid;
                    // Balance is the sum of the aged periods, so it can differ from BalanceTotal
                    // read from the header. For example, periods of 100, 50, 0 and 25 give 175.
                    dataRow.Balance = dataRow.Period1 + dataRow.Period2 + dataRow.Period3 + dataRow.Period4;
                    dataRow.LastDeliveryDate = arData.LastDeliveredDate;
                    dataRow.GrandTotal = dataRow.Charges;

                    dataRow.AmountPaidByCustomer = arData.TotalPaid - arData.DiscountAmount;

                    // A header with no AgeFrom date shows nothing due, even when Balance is
                    // nonzero.
                    if (dataRow.Header.AgeFrom == null)
                    {
                        dataRow.AmountDue = 0;
                    }
                    else
                    {
                        dataRow.AmountDue = dataRow.Balance;
                    }

                    // Uses the header's due date, replacing the one parsed in the reader
                    // constructor.
                    dataRow.DueDate = ap.DueDate;

					if (customerInfo.ContainsKey(dataRow.CustomerSeqNum)) {
						Tuple<int, string> t = customerInfo[dataRow.CustomerSeqNum];
						// Term days from the customer table replace the row's value only when
						// positive. The statement email is always replaced when the customer is
						// found.
						if (t.Item1 > 0) {
							dataRow.TermDays = t.Item1;
						}
						dataRow.StatementEmail = t.Item2;
					}

					//if the balance and the retainage amounts are 0, don't include this row.
					if (MathHelper.Round(dataRow.Balance, 2) != 0 || (dataRow.RetainageInformation != null && MathHelper.Round(dataRow.RetainageInformation.RetainageAmount, 2) != 0))
                    {
                        filteredInvoices.Add(dataRow);
                    }
                }
            }
            invoices = filteredInvoices;
            return invoices;
        }


        /// <summary>
        /// Attaches Header objects to the given rows, matched by invoice number through their
        /// header sequence numbers. retVal is the same list object as orders, so the caller's rows
        /// are updated in place and the same list is returned. Rows whose invoice number has no
        /// header keep their existing Header.
        /// </summary>
        public static List<StatementDataRow> GetMissingHeaderInfo(List<StatementDataRow> orders)
        {
            List<StatementDataRow> retVal = new List<StatementDataRow>();
            retVal = orders;
            List<int> headerSeqNums = new List<int>();
            Dictionary<string, Header> invoice_header_lookup = new Dictionary<string, Header>();

            foreach (StatementDataRow r in orders)
            {
                headerSeqNums.Add(r.HeaderSeqNum);
            }
            foreach (Header hdr in Header.Get(headerSeqNums))
            {
                if (invoice_header_lookup.ContainsKey(hdr.Inv_Num))
                {
                    invoice_header_lookup[hdr.Inv_Num] = hdr;
                }
                else
                {
                    invoice_header_lookup.Add(hdr.Inv_Num, hdr);
                }
            }

            foreach (StatementDataRow data in retVal)
            {
                if (invoice_header_lookup.ContainsKey(data.InvoiceNumber))
                {
                    data.Header = invoice_header_lookup[data.InvoiceNumber];
                }
            }
            return retVal;
        }

        /// <summary>
        /// Order matters: aging fills the period amounts that CalculateTotals sums, and the notes
        /// are attached to the rows that survive filtering.
        /// </summary>
        public static List<StatementDataRow> GetAgingReportData(ARStatementFind inFind)
        {
            List<StatementDataRow> rows = CreateStatementReportList(inFind);
            CalculateTotals(inFind.AgeingInnerGroup, rows);
            GetAgingNotes(rows);
            return rows;
        }

        /// <summary>
        /// Returns one StatementReportData per customer group, each holding JSON models of its rows
        /// and totals computed from those same rows. An empty row list returns an empty result.
        /// </summary>
        public static List<StatementReportData> GetStatementReportData(ARStatementFind inFind)
        {
            List<StatementReportData> retVal = new List<StatementReportData>();

            List<StatementDataRow> rows = CreateStatementReportList(inFind);

            if(rows.Count != 0)
            {
                // Rows are grouped by customer name and sequence number, and each group gets its
                // own totals from that group's rows.
                foreach(var grp in rows.GroupBy(x => x.CustomerGrouping))
                {
                    List<StatementDataRow> custRows = grp.ToList();
                    List<StatementDataRowJsonModel> lst = new List<StatementDataRowJsonModel>();
                    foreach (StatementDataRow dr in custRows)
                    {
                        lst.Add(new StatementDataRowJsonModel(dr));
                    }
                    StatementReportTotals srt = StatementReportTotals.GetStatementReportTotals(custRows);
                    // Every group from GroupBy has at least one row, so custRows[0] exists. Its
                    // CustomerName labels the group.
                    retVal.Add(new StatementReportData(custRows[0].CustomerName, lst, srt));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Two passes over rows. The first sums Balance and the four periods per store and, unless
        /// innerGroup is None, per inner-group key, rounding each value to 2 decimals before
        /// adding. The second writes each row's percentages from those sums. All division is done
        /// in double, so a zero total gives NaN or infinity instead of throwing.
        /// </summary>
        public static void CalculateTotals(AgingInnerGroup innerGroup, List<StatementDataRow> rows)
        {
            Dictionary<int, AgeingGroupTotalClass> storeTotals = new Dictionary<int, AgeingGroupTotalClass>();
            Dictionary<string, AgeingGroupTotalClass> innerGroupTotals = new Dictionary<string, AgeingGroupTotalClass>();

            foreach (StatementDataRow dr in rows)
            {
                if (!storeTotals.ContainsKey(dr.Store))
                {
                    AgeingGroupTotalClass atc = new AgeingGroupTotalClass();
                    atc.Key = dr.Store.ToString();
                    atc.Total = MathHelper.Round(dr.Balance, 2);
                    atc.P1Total = MathHelper.Round(dr.Period1, 2);
                    atc.P2Total = MathHelper.Round(dr.Period2, 2);
                    atc.P3Total = MathHelper.Round(dr.Period3, 2);
                    atc.P4Total = MathHelper.Round(dr.Period4, 2);

                    storeTotals.Add(dr.Store, atc);
                }
                else
                {
                    AgeingGroupTotalClass atc = storeTotals[dr.Store];
                    atc.Total = atc.Total + MathHelper.Round(dr.Balance, 2);
                    atc.P1Total = atc.P1Total + MathHelper.Round(dr.Period1, 2);
                    atc.P2Total = atc.P2Total + MathHelper.Round(dr.Period2, 2);
                    atc.P3Total = atc.P3Total + MathHelper.Round(dr.Period3, 2);
                    atc.P4Total = atc.P4Total + MathHelper.Round(dr.Period4, 2);
                }

                if (innerGroup != AgingInnerGroup.None)
                {
                    string innerKey = GetKey(innerGroup, dr);
                                        
                    if (!innerGroupTotals.ContainsKey(innerKey))
                    {
                        AgeingGroupTotalClass atsIg = new AgeingGroupTotalClass();
                        atsIg.Key = innerKey;
                        atsIg.Total = MathHelper.Round(dr.Balance, 2);
                        atsIg.P1Total = MathHelper.Round(dr.Period1, 2);
                        atsIg.P2Total = MathHelper.Round(dr.Period2, 2);
                        atsIg.P3Total = MathHelper.Round(dr.Period3, 2);
                        atsIg.P4Total = MathHelper.Round(dr.Period4, 2);

                        innerGroupTotals.Add(innerKey, atsIg);
                    }
                    else
                    {
                        AgeingGroupTotalClass atc = innerGroupTotals[innerKey];
                        atc.Total = atc.Total + MathHelper.Round(dr.Balance, 2);
                        atc.P1Total = atc.P1Total + MathHelper.Round(dr.Period1, 2);
                        atc.P2Total = atc.P2Total + MathHelper.Round(dr.Period2, 2);
                        atc.P3Total = atc.P3Total + MathHelper.Round(dr.Period3, 2);
                        atc.P4Total = atc.P4Total + MathHelper.Round(dr.Period4, 2);
                    }
                }

            }

            foreach (StatementDataRow d in rows)
            {

                if(storeTotals.ContainsKey(d.Store))
                { 
                AgeingGroupTotalClass ag = storeTotals[d.Store];
                // The ratio is rounded before scaling. For example, 1/3 becomes 0.33 and then 33,
                // and 250 of 1000 becomes 0.25 and then 25.
                d.Period1PercentTotalForStore = MathHelper.Round((ag.P1Total / ag.Total), 2) * 100;
                d.Period2PercentTotalForStore = MathHelper.Round((ag.P2Total / ag.Total), 2) * 100;
                d.Period3PercentTotalForStore = MathHelper.Round((ag.P3Total / ag.Total), 2) * 100;
                d.Period4PercentTotalForStore = MathHelper.Round((ag.P4Total / ag.Total), 2) * 100;
                // The sum of the four rounded percentages, so it can differ slightly from 100.
                d.TotalPercentForStore = MathHelper.Round(d.Period1PercentTotalForStore + d.Period2PercentTotalForStore + d.Period3PercentTotalForStore + d.Period4PercentTotalForStore, 2);

                }

                if (innerGroup != AgingInnerGroup.None)
                {
                    string innerKey = GetKey(innerGroup, d);
                    if (innerGroupTotals.ContainsKey(innerKey))
                    {
                        AgeingGroupTotalClass ti = innerGroupTotals[innerKey];
                        // Scaled before rounding, so 1/3 gives 33.33, a finer result than the
                        // store percentages above.
                        d.Period1PercentTotalForInnerGroup = MathHelper.Round((ti.P1Total / ti.Total * 100), 2);
                        d.Period2PercentTotalForInnerGroup = MathHelper.Round((ti.P2Total / ti.Total * 100), 2);
                        d.Period3PercentTotalForInnerGroup = MathHelper.Round((ti.P3Total / ti.Total * 100), 2);
                        d.Period4PercentTotalForInnerGroup = MathHelper.Round((ti.P4Total / ti.Total * 100), 2);
                        d.TotalPercentForInnerGroup = 100;

                        if (storeTotals.ContainsKey(d.Store))
                        {
                            AgeingGroupTotalClass ag = storeTotals[d.Store];
                            // Replaces the store percentages set earlier with the inner group's
                            // period totals divided by the whole store total. For example, an
                            // inner group with 200 in period 1 inside a store total of 1000 gives
                            // 20.
                            d.Period1PercentTotalForStore = MathHelper.Round(ti.P1Total / ag.Total * 100, 2);
                            d.Period2PercentTotalForStore = MathHelper.Round(ti.P2Total / ag.Total * 100, 2);
                            d.Period3PercentTotalForStore = MathHelper.Round(ti.P3Total / ag.Total * 100, 2);
                            d.Period4PercentTotalForStore = MathHelper.Round(ti.P4Total / ag.Total * 100, 2);
                            d.TotalPercentForStore = MathHelper.Round(d.Period1PercentTotalForStore + d.Period2PercentTotalForStore + d.Period3PercentTotalForStore + d.Period4PercentTotalForStore, 2);
                        }
                    }
                }

            }
            
       }

        /// <summary>
        /// Fetches the overage custom note for each row's header sequence number in one bulk call.
        /// Rows with no note keep AgingComment null.
        /// </summary>
        private static void GetAgingNotes(List<StatementDataRow> rows)
        {
            List<CommentRecSeqnumProvider> providers = new List<CommentRecSeqnumProvider>();
            foreach (StatementDataRow d in rows)
            {
                providers.Add(new CommentRecSeqnumProvider(d.HeaderSeqNum));
            }

            Dictionary<int, CommentsBuffer> cbResults = CommentsBuffer.BulkFecth(CommentType.OverageCustomNote, providers);

            foreach (StatementDataRow d in rows)
            {
                if (cbResults.ContainsKey(d.HeaderSeqNum))
                {
                    d.AgingComment = cbResults[d.HeaderSeqNum];
                }
            }
        }

        /// <summary>
        /// Appends the store number to the grouping value, so the same customer, salesperson,
        /// referring member or billing group in two stores is totaled separately. For example,
        /// salesperson "JD" in store 3 gives "JD|3". Groupings not listed in the switch, such as
        /// None, give an empty string, and CalculateTotals does not call this for None.
        /// </summary>
        private static string GetKey(AgingInnerGroup inInnerGroup, StatementDataRow d)
        {
            string retVal = "";
            switch (inInnerGroup)
            {
                case AgingInnerGroup.Customer:
                    retVal = d.CustomerGrouping + "|" + d.Store.ToString();
                    break;
                case AgingInnerGroup.Salesperson:
                    retVal = d.Salesperson1 + "|" + d.Store.ToString();
                    break;
                case AgingInnerGroup.Main:
                    retVal = d.ReferringMember + "|" + d.Store.ToString();
                    break;
                case AgingInnerGroup.BillingGroup:
                    retVal = d.BillingGroup + "|" + d.Store.ToString();
                    break;

            }
            return retVal;
        }

        /// <summary>
        /// Running totals for one store or inner group, built only inside CalculateTotals. Key
        /// holds the store number as text or the inner-group key. Each total is a sum of values
        /// already rounded to 2 decimals.
        /// </summary>
        public class AgeingGroupTotalClass
        {
            public string Key { get; set; }
            public double Total { get; set; }
            public double P1Total { get; set; }
            public double P2Total { get; set; }
            public double P3Total { get; set; }
            public double P4Total { get; set; }
        }
    }
}
