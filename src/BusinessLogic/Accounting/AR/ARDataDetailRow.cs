/*
 * Builds the rows of the accounts-receivable detail report from two sources: statement rows that
 * the statement find has already aged, and order rows that this class either ages itself or copies
 * over, depending on the report option. Query drives the whole path. It runs both finds, turns
 * order rows into StatementDataRow objects, fills their header data, and merges both lists into
 * one row per order number, with statement rows winning. It then sorts the rows and attaches store
 * captions. Line items, receipts, finance charges and remarks are loaded in bulk during the merge,
 * keyed by order number or header sequence number. Rows are created only through the private
 * constructors, so callers get them only from Query.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.Order;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    /// <summary>A data row object for the select ar detail reports find.</summary>
    public class ARDataDetailRow
    {
        /// <summary>
        /// Sets every scalar to an empty or zero default and creates empty collections, so the
        /// other constructors start from known values. StoreCaptionLong and StoreCaptionShort are
        /// left null here until ResolveARDataDisplayStores fills them.
        /// </summary>
        private ARDataDetailRow()
        {
            SortOrder = ARCollectionsReportSort.InvoiceNumber;
            GroupingData = "";
            Store = 0;
            OrderNumber = "";
            OrderDate = null;
            BilledDate = null;
            OrderTotal = 0;
            CustomerType = "";
            SalesPerson = "";
            Customer = "";
            Telephone1 = "";
            TotalPayments = 0;
            Balance = 0;
            DaysToPay = 0;
            P1Total = 0;
            P2Total = 0;
            P3Total = 0;
            P4Total = 0;
            AdditionalInformation = "";
            ARLineDataRows = new List<ARLineDataRow>();
            ReceiptFindDataRows = new List<ReceiptFindDataRow>();
            FinanceChargeDataRows = new List<ReceiptFindDataRow>();
            Remarks = new List<string>();
            TotalDiscount = 0;
            TotalFinanceCharge = 0;
            TodaysAmountDue = 0;
        }

        /// <summary>
        /// Copies a statement row into report form, with the header optional. When statement.Header
        /// is null, the dates stay null, OrderTotal is 0, AdditionalInformation is empty and
        /// CustomerType keeps its empty default. CustomerType also stays empty when the header's
        /// job type is not a key in jobTypes.
        /// </summary>
        private ARDataDetailRow(StatementDataRow statement, Dictionary<int, string> jobTypes, ARCollectionsReportSort sortOrder) : this()
        {
            SortOrder = sortOrder;
            // Joins the customer name and the customer sequence number with a pipe: name X with
            // sequence 42 gives "X|42", and without a header the value ends in a bare pipe, "X|".
            GroupingData = statement.CustomerName + "|" + (statement.Header != null ? statement.Header.CustSeqNum.ToString() : "");
            // Converts the statement's store value to an int, passing 0 as the default value.
            Store = Utilities.ConvertType(statement.Store, 0);
            OrderNumber = statement.InvoiceNumber;
            OrderDate = statement.Header != null ? statement.Header.Inv_Date : null;
            BilledDate = statement.Header != null ? statement.Header.AgeFrom : null;
            OrderTotal = statement.Header != null ? statement.Header.Grand_Inv_Total : 0;
            if (statement.Header != null && jobTypes.ContainsKey(statement.Header.Job_Type))
            {
                CustomerType = jobTypes[statement.Header.Job_Type];
            }
            SalesPerson = statement.Salesperson1;
            Customer = statement.CustomerName;
            Telephone1 = statement.Telephone1;
            Balance = statement.Balance;
            // Payments are derived rather than read: an order total of 500 with a balance of 120
            // gives 380.
            TotalPayments = OrderTotal - Balance;
            DaysToPay = statement.DaysToPay;
            P1Total = statement.Period1;
            P2Total = statement.Period2;
            P3Total = statement.Period3;
            P4Total = statement.Period4;
            AdditionalInformation = statement.Header != null ? statement.Header.JobNumber : "";
            ARLineDataRows = new List<ARLineDataRow>();
            ReceiptFindDataRows = new List<ReceiptFindDataRow>();
            FinanceChargeDataRows = new List<ReceiptFindDataRow>();
            TotalDiscount = 0;
            TotalFinanceCharge = 0;
            // Each remark is flattened to "RemarkType: Note". A null Remarks list leaves the empty
            // list created by the default constructor.
            if (statement.Remarks != null)
            {
                foreach (CMNOTES c in statement.Remarks)
                {
                    Remarks.Add(c.RemarkType + ": " + c.Note);
                }
            }
            // Takes AmountDue as given. AgeOrders sets it to the summed period buckets, and
            // OrderRowToStatementRow sets it to 0 or the balance.
            TodaysAmountDue = statement.AmountDue;
        }

        /// <summary>
        /// Builds a row straight from an order without aging. DaysToPay and the four period totals
        /// are zero, payments are the total minus the balance rounded to two places, and the store
        /// captions start empty rather than null.
        /// </summary>
        private ARDataDetailRow(OrderDataRow orderData, ARCollectionsReportSort sortOrder) : this()
        {
            SortOrder = sortOrder;
            GroupingData = orderData.CustomerName + "|" + orderData.CustomerSeqNum.ToString();
            Store = orderData.Store;
            OrderNumber = orderData.OrderNumber;
            OrderDate = orderData.OrderDate;
            BilledDate = orderData.AgeFrom;
            OrderTotal = orderData.OrderTotal;
            CustomerType = orderData.CustomerType;
            SalesPerson = orderData.SalesPerson1;
            Customer = orderData.CustomerName;
            Telephone1 = orderData.Telephone1;
            TotalPayments = MathHelper.Round(orderData.OrderTotal - orderData.Balance, 2);
            Balance = orderData.Balance;
            DaysToPay = 0;
            P1Total = 0;
            P2Total = 0;
            P3Total = 0;
            P4Total = 0;
            AdditionalInformation = orderData.JobNumber;
            ARLineDataRows = new List<ARLineDataRow>();
            ReceiptFindDataRows = new List<ReceiptFindDataRow>();
            FinanceChargeDataRows = new List<ReceiptFindDataRow>();
            TotalDiscount = 0;
            TotalFinanceCharge = 0;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
            // An order with no AgeFrom date reports 0 due today; otherwise the whole balance is
            // due, so a balance of 75.50 gives 75.50.
            if (orderData.AgeFrom == null)
            {
                TodaysAmountDue = 0;
            }
            else
            {
                TodaysAmountDue = orderData.Balance;
            }
        }

        /// <summary>
        /// The values down to Remarks are fixed at construction through private setters. The totals
        /// and store captions below are changed after construction by MergeData and
        /// ResolveARDataDisplayStores.
        /// </summary>
        public ARCollectionsReportSort SortOrder { get; private set; }
        public string GroupingData { get; private set; }
        public int Store { get; private set; }
        public string OrderNumber { get; private set; }
        public Date OrderDate { get; private set; }
        public Date BilledDate { get; private set; }
        public double OrderTotal { get; private set; }
        public string CustomerType { get; private set; }
        public string SalesPerson { get; private set; }
        public string Customer { get; private set; }
        public string Telephone1 { get; private set; }
        public double TotalPayments { get; private set; }
        public double Balance { get; private set; }
        public int DaysToPay { get; private set; }
        /// <summary>
        /// Hold the four aging buckets copied from the statement's Period1 to Period4; rows built
        /// from unaged orders leave them at zero.
        /// </summary>
        public double P1Total { get; private set; }
        public double P2Total { get; private set; }
        public double P3Total { get; private set; }
        public double P4Total { get; private set; }
        public string AdditionalInformation { get; private set; }
        /// <summary>
        /// These lists stay empty unless MergeData is asked for lines or receipts. Receipts with a
        /// nonzero finance charge go to FinanceChargeDataRows and the rest go to
        /// ReceiptFindDataRows.
        /// </summary>
        public List<ARLineDataRow> ARLineDataRows { get; private set; }
        public List<ReceiptFindDataRow> ReceiptFindDataRows { get; private set; }
        public List<ReceiptFindDataRow> FinanceChargeDataRows { get; private set; }
        public List<string> Remarks { get; private set; }
        /// <summary>
        /// Summed over every receipt of the order in MergeData, including those filed under
        /// FinanceChargeDataRows.
        /// </summary>
        public double TotalDiscount { get; set; }
        public double TotalFinanceCharge { get; set; }
        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }
        public double TodaysAmountDue { get; set; }

        /// <summary>
        /// Returns an empty list when parameters is null. Otherwise statement rows and order rows
        /// are fetched independently, and each query yields null for a report option that does not
        /// use it; MergeData skips a null list.
        /// </summary>
        public static List<ARDataDetailRow> Query(ARDetailFindParameters parameters)
        {
            List<ARDataDetailRow> returnDataRows = new List<ARDataDetailRow>();

            if (parameters != null)
            {
                List<StatementDataRow> queryResultStatementRowsFromOrders = null;
                List<StatementDataRow> queryResultStatementRows = StatementQuery(parameters);
                List<OrderDataRow> queryResultOrderRows = OrderDataQuery(parameters);
                if (queryResultOrderRows != null)
                {
                    // UnBilledInvoices copies orders as they are, so none are filtered by balance.
                    // Any other option ages them through AgeOrders, which can drop zero-balance
                    // rows.
                    if (parameters.Report == ARDetailReportOption.UnBilledInvoices)
                    {
                        queryResultStatementRowsFromOrders = OrderRowsToStatementRows(queryResultOrderRows);
                    }
                    else
                    {
                        queryResultStatementRowsFromOrders = AgeOrders(queryResultOrderRows, parameters);
                    }
                }

                if (queryResultStatementRowsFromOrders != null)
                {
                    // Only the order-derived rows pass through GetMissingHeaderInfo, and its
                    // returned list is what MergeData receives.
                    queryResultStatementRowsFromOrders = StatementDataRow.GetMissingHeaderInfo(queryResultStatementRowsFromOrders);
                }
                // Merge, sort and caption resolution run in this order. Sort regroups by Store and
                // Customer, which merging sets, and caption resolution only writes the caption
                // properties, so it can run last.
                returnDataRows = MergeData(parameters, queryResultStatementRows, queryResultStatementRowsFromOrders);
                returnDataRows = Sort(parameters.Sort, returnDataRows);
                returnDataRows = ResolveARDataDisplayStores(returnDataRows);
            }

            return returnDataRows;
        }

        /// <summary>
        /// Configures a collections-report statement find from the parameters: it ages by
        /// delivered-or-billed date, keeps stores separate and includes invoices on hold.
        /// UnBilledInvoices yields null, leaving orders as the only source for that report. The
        /// other four listed options all call CreateStatementReportList, and an option outside the
        /// switch returns the empty list created at the top.
        /// </summary>
        private static List<StatementDataRow> StatementQuery(ARDetailFindParameters parameters)
        {
            List<StatementDataRow> returnList = new List<StatementDataRow>();
            ARStatementFind find = new ARStatementFind();
            find.DoingCollectionsReport = true;
            find.CollectionsAgeFrom = parameters.AgeFrom;
            find.AgeBy = AgeByType.DeliveredOrBilled;
            find.CombineStores = false;
            find.Name = parameters.CustomerName;
            find.CustomerTypes = parameters.JobTypes;
            find.Salespersons = parameters.SalesPeople;
            find.Stores = parameters.Stores;
            find.RemarksToPrint = parameters.RemarkTypes;
            find.IncludeInvoicesOnHold = true;
            find.ARDetailReportOption = parameters.Report;
            switch (parameters.Report)
            {
                case ARDetailReportOption.BilledInvoicesWithBalances:
                    returnList = StatementDataRow.CreateStatementReportList(find);
                    break;

                case ARDetailReportOption.UnBilledInvoices:
                    returnList = null;
                    break;

                case ARDetailReportOption.InvoicesBilledWithBalancesAndUnbilled:
                    returnList = StatementDataRow.CreateStatementReportList(find);
                    break;

                case ARDetailReportOption.AllAccountActivity:
                    returnList = StatementDataRow.CreateStatementReportList(find);
                    break;

                case ARDetailReportOption.AllBilledInvoices:
                    returnList = StatementDataRow.CreateStatementReportList(find);
                    break;
            }
            return returnList;
        }

        /// <summary>
        /// Works like StatementQuery for orders. BilledInvoicesWithBalances yields null, so that
        /// report comes only from statements, and AllBilledInvoices asks for delivered orders only.
        /// The remaining three listed options ask for undelivered orders, and an option outside the
        /// switch returns an empty list.
        /// </summary>
        private static List<OrderDataRow> OrderDataQuery(ARDetailFindParameters parameters)
        {
            List<OrderDataRow> returnList = new List<OrderDataRow>();
            AROrderFind find = new AROrderFind();
            find.CustomerName = parameters.CustomerName;
            find.JobTypes = parameters.JobTypes;
            find.SalesPersons = parameters.SalesPeople;
            find.Stores = parameters.Stores;
            find.DateRange = parameters.AgeFrom;
            find.ARDetailReportOption = parameters.Report;
            switch (parameters.Report)
            {
                case ARDetailReportOption.BilledInvoicesWithBalances:
                    returnList = null;
                    break;

                case ARDetailReportOption.UnBilledInvoices:
                    find.DeliveredOption = Zenlavo.Model.Find.Order.DeliveredOption.UnDelivered;
                    returnList = OrderDataRow.Query(find);
                    break;

                case ARDetailReportOption.InvoicesBilledWithBalancesAndUnbilled:
                    find.DeliveredOption = Zenlavo.Model.Find.Order.DeliveredOption.UnDelivered;
                    returnList = OrderDataRow.Query(find);
                    break;

                case ARDetailReportOption.AllAccountActivity:
                    find.CustomerName = parameters.CustomerName;
                    find.DeliveredOption = Zenlavo.Model.Find.Order.DeliveredOption.UnDelivered;
                    returnList = OrderDataRow.Query(find);
                    break;

                case ARDetailReportOption.AllBilledInvoices:
                    find.DeliveredOption = Zenlavo.Model.Find.Order.DeliveredOption.DeliveredOnly;
                    returnList = OrderDataRow.Query(find);
                    break;
            }
            return returnList;
        }

        /// <summary>
        /// Ages each order the way a statement would be aged, producing StatementDataRow objects
        /// that MergeData treats like statement rows. The statement find here is never queried; it
        /// only supplies the period start days, the age-by type and the retainage flag passed into
        /// AgeAR. Query calls this only with a non-null list, which the aging loop relies on.
        /// </summary>
        private static List<StatementDataRow> AgeOrders(List<OrderDataRow> orders, ARDetailFindParameters parameters)
        {
            ARData arData;
            List<StatementDataRow> returnList = new List<StatementDataRow>();
            ARStatementFind statementFind = new ARStatementFind();
            statementFind.DoingCollectionsReport = true;
            statementFind.CollectionsAgeFrom = parameters.AgeFrom;
            statementFind.AgeBy = AgeByType.DeliveredOrBilled;
            statementFind.CombineStores = false;
            statementFind.Name = parameters.CustomerName;
            statementFind.CustomerTypes = parameters.JobTypes;
            statementFind.Salespersons = parameters.SalesPeople;
            statementFind.Stores = parameters.Stores;
            statementFind.RemarksToPrint = parameters.RemarkTypes;
            statementFind.IncludeInvoicesOnHold = true;

            // Maps a customer sequence number to its payment term days and statement e-mail, read
            // once for all orders.
            Dictionary<int, Tuple<int, string>> customerPaymentTermDaysAndStatementEMails = new Dictionary<int, Tuple<int, string>>();
            List<int> customerSeqNums = new List<int>();
            if (orders != null)
            {
                foreach (OrderDataRow orderRow in orders)
                {
                    // Sequence number 0 is skipped. A customer with several orders is added once
                    // per order, and the duplicate check while reading keeps one entry per
                    // customer.
                    if (orderRow.CustomerSeqNum != 0)
                    {
                        customerSeqNums.Add(orderRow.CustomerSeqNum);
                    }
                }
            }

            if (customerSeqNums.Count != 0)
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // The 1=1 base condition gives AddSqlInClause a WHERE clause to extend with
                    // the restriction on the collected [Customer].[SeqNum] values.
                    cmd.CommandText = "SELECT [Customer].[SeqNum],[Customer].[TermDays],[Customer].[StatementEMail] From [Customer] Where 1=1";
                    SqlHelper.AddSqlInClause(cmd, "@P1", "[Customer].[SeqNum]", customerSeqNums, true, false);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int seqNum = reader.GetInt32(0);
                            int paymentTermDays = reader.GetInt32(1);
                            string statementEMail = reader.GetString(2);
                            if (!customerPaymentTermDaysAndStatementEMails.ContainsKey(seqNum))
                            {
                                customerPaymentTermDaysAndStatementEMails.Add(seqNum, new Tuple<int, string>(paymentTermDays, statementEMail));
                            }
                        }
                    }
                }
            }

            // Maps an invoice number to its latest receipt pay date. The query is not limited to
            // the orders being aged: it reads every invoice of type '', 'O' or 'L' whose balance
            // rounds to a nonzero amount, and orders outside that set get no ReceiptPayDate.
            Dictionary<string, Date> orderPayDates = new Dictionary<string, Date>();
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [Receipt].[Inv_Num],Max([Pay_Date]) FROM [dbo].[Receipt] WITH(NOLOCK) JOIN [Header] WITH(NOLOCK) ON [Header].[Inv_Num] = [Receipt].[Inv_Num] WHERE [Header].[Inv_Type] IN ('','O','L') AND ROUND([Header].[Balance],2) != 0 GROUP BY [Receipt].[Inv_Num]";
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string invoiceNumber = reader.GetString(0);
                        // MAX of Pay_Date is read as a string and parsed by Date.DateFromString.
                        Date payDate = Date.DateFromString(reader.GetString(1));
                        if (!orderPayDates.ContainsKey(invoiceNumber))
                        {
                            orderPayDates.Add(invoiceNumber, payDate);
                        }
                    }
                }
            }

            // Each order gets its own AgeARParameters built from its amounts and dates plus the
            // start date of the report's age-from range.
            foreach (OrderDataRow orderRow in orders)
            {
                AgeARParameters ageARParameters = new AgeARParameters();
                ageARParameters.AgeFromDate = parameters.AgeFrom.From;
                ageARParameters.DiscountAmount = orderRow.DiscountAmount;
                ageARParameters.AmountPaid = orderRow.TotalPaid;
                ageARParameters.Balance = orderRow.Balance;
                ageARParameters.DueDate = orderRow.DueDate;
                ageARParameters.OrderAgeFrom = orderRow.AgeFrom;
                ageARParameters.CurrentFinanceCharges = 0;
                ageARParameters.InvoiceTotal = orderRow.GrandOrderTotal;
                ageARParameters.InvoicePrintDate = orderRow.InvoiceDate;
                ageARParameters.InvoiceDate = orderRow.InvoiceDate;
                ageARParameters.InvoiceNumber = orderRow.OrderNumber;
                ageARParameters.OrderSeqnum = orderRow.SeqNum;
                ageARParameters.InvoiceType = orderRow.InvoiceType;
                // IsPartialBill and AgeClaims are set the same way for every order. Finance
                // charges are passed as the order's total, with current finance charges at 0.
                ageARParameters.IsPartialBill = true;
                ageARParameters.TotalFinanceCharges = orderRow.TotalFinanceCharge;
                ageARParameters.Period1Start = statementFind.Period1Start;
                // A start of 0 for periods two to four is replaced by 31, 61 and 91; Period1Start
                // is passed through unchanged, even when it is 0.
                ageARParameters.Period2Start = statementFind.Period2Start != 0 ? statementFind.Period2Start : 31;
                ageARParameters.Period3Start = statementFind.Period3Start != 0 ? statementFind.Period3Start : 61;
                ageARParameters.Period4Start = statementFind.Period4Start != 0 ? statementFind.Period4Start : 91;

                ageARParameters.AgeByType = statementFind.AgeBy;
                ageARParameters.AgeClaims = false;

                ageARParameters.AgeRetainage = statementFind.ShowRetainage;

                // An order without an entry in orderPayDates does not have ReceiptPayDate assigned
                // here.
                if (orderPayDates.ContainsKey(ageARParameters.InvoiceNumber))
                {
                    ageARParameters.ReceiptPayDate = orderPayDates[ageARParameters.InvoiceNumber];
                }

                StatementDataRow invoice = new StatementDataRow();
                // An order with no AgeFrom date is not aged; OrderRowToStatementRow copies it and
                // gives it an AmountDue of 0. Only aged rows receive DaysToPay, period buckets,
                // term days and the statement e-mail.
                if (orderRow.AgeFrom == null)
                {
                    invoice = OrderRowToStatementRow(orderRow);
                }
                else
                {
                    AgeAR ageAR = new AgeAR(ageARParameters);
                    arData = ageAR.GetARData();

                    invoice.DaysToPay = arData.DaysToPay;

                    invoice.Period1 = arData.DeliveredAge1;
                    invoice.Period2 = arData.DeliveredAge2;
                    invoice.Period3 = arData.DeliveredAge3;
                    invoice.Period4 = arData.DeliveredAge4;
                    // Charges is the sum of the buckets unless AgeAR reports delivered-or-billed
                    // aging, in which case its TotalBilled is used. GrandTotal follows Charges
                    // either way.
                    if (arData.AgeByType != AgeByType.DeliveredOrBilled)
                    {
                        invoice.Charges = invoice.Period1 + invoice.Period2 + invoice.Period3 + invoice.Period4;
                    }
                    else
                    {
                        invoice.Charges = arData.TotalBilled;
                    }
                    invoice.FinanceCharges = arData.TotalFC;
                    // Payments add the discount to the amount paid, while AmountPaidByCustomer
                    // subtracts it: 100 paid with a 5 discount gives 105 and 95.
                    invoice.Payments = arData.DiscountAmount + arData.TotalPaid;
                    // The balance is rebuilt from the buckets, so 100, 50, 0 and 25 give 175, and
                    // AmountDue repeats it. This balance decides below whether the row is kept.
                    invoice.Balance = invoice.Period1 + invoice.Period2 + invoice.Period3 + invoice.Period4;
                    invoice.LastDeliveryDate = arData.LastDeliveredDate;
                    invoice.GrandTotal = invoice.Charges;
                    invoice.AmountPaidByCustomer = arData.TotalPaid - arData.DiscountAmount;
                    invoice.AmountDue = invoice.Balance;
                    invoice.DueDate = ageARParameters.DueDate;

                    invoice.InvoiceNumber = orderRow.OrderNumber;
                    invoice.HeaderSeqNum = orderRow.SeqNum;
                    invoice.CustomerSeqNum = orderRow.CustomerSeqNum;
                    invoice.Store = orderRow.Store;
                    invoice.StoreCaptionLong = orderRow.StoreCaptionLong;
                    invoice.StoreCaptionShort = orderRow.StoreCaptionShort;
                    invoice.CustomerName = orderRow.CustomerName;
                    invoice.Salesperson1 = orderRow.SalesPerson1;
                    invoice.Salesperson2 = orderRow.SalesPerson2;
                    invoice.Telephone1 = orderRow.Telephone1;

                    if (customerPaymentTermDaysAndStatementEMails.ContainsKey(invoice.CustomerSeqNum))
                    {
                        Tuple<int, string> paymentTermDaysAndStatementEMail = customerPaymentTermDaysAndStatementEMails[invoice.CustomerSeqNum];
                        // Term days of 0 or less do not change TermDays. The statement e-mail is
                        // copied whenever the customer was found.
                        if (paymentTermDaysAndStatementEMail.Item1 > 0)
                        {
                            invoice.TermDays = paymentTermDaysAndStatementEMail.Item1;
                        }
                        invoice.StatementEmail = paymentTermDaysAndStatementEMail.Item2;
                    }
                }
                // AllAccountActivity keeps every order, including unaged and zero-balance ones.
                // Other reports drop rows whose balance and retainage both round to 0.00, so a
                // balance of 0.004 is dropped.
                if (parameters.Report == ARDetailReportOption.AllAccountActivity)
                {
                    returnList.Add(invoice);
                }
                else
                {
                    if (MathHelper.Round(invoice.Balance, 2) != 0 || (invoice.RetainageInformation != null && MathHelper.Round(invoice.RetainageInformation.RetainageAmount, 2) != 0))
                    {
                        returnList.Add(invoice);
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Converts each order with OrderRowToStatementRow in input order, with no aging or balance
        /// filtering; a null list yields an empty list.
        /// </summary>
        private static List<StatementDataRow> OrderRowsToStatementRows(List<OrderDataRow> orders)
        {
            List<StatementDataRow> returnList = new List<StatementDataRow>();
            if (orders != null)
            {
                foreach (OrderDataRow orderItts in orders)
                {
                    StatementDataRow statementDataRow = new StatementDataRow();
                    statementDataRow = OrderRowToStatementRow(orderItts);
                    returnList.Add(statementDataRow);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Copies order fields onto a new StatementDataRow without aging, so period buckets,
        /// DaysToPay and term days are not set here.
        /// </summary>
        private static StatementDataRow OrderRowToStatementRow(OrderDataRow orderData)
        {
            StatementDataRow returnStatementDataRow = new StatementDataRow();
            returnStatementDataRow.Balance = orderData.Balance;
            returnStatementDataRow.CustomerSeqNum = orderData.CustomerSeqNum;
            returnStatementDataRow.InvoiceNumber = orderData.OrderNumber;
            returnStatementDataRow.ShipToName = orderData.ShipToName;
            returnStatementDataRow.ShipToAddress1 = orderData.ShipToAddress1;
            returnStatementDataRow.JobNumber = orderData.JobNumber;
            returnStatementDataRow.PONumber = orderData.PONumber;
            returnStatementDataRow.FinanceCharges = orderData.TotalFinanceCharge;
            returnStatementDataRow.Payments = orderData.TotalPaid;
            returnStatementDataRow.Balance = orderData.Balance;
            returnStatementDataRow.CustomerName = orderData.CustomerName;
            returnStatementDataRow.OrderAddress1 = orderData.CustomerAddress1;
            returnStatementDataRow.OrderAddress2 = orderData.CustomerAddress2;
            returnStatementDataRow.OrderCity = orderData.CustomerCity;
            returnStatementDataRow.OrderState = orderData.CustomerState;
            returnStatementDataRow.OrderZip = orderData.CustomerZip;
            // Builds one address line: city C, state ST and zip 12345 give "C, ST 12345".
            returnStatementDataRow.OrderCityStateZip = orderData.CustomerCity + ", " + orderData.CustomerState + " " + orderData.CustomerZip;
            // Uses the same rule as the order constructor: no AgeFrom date means 0 due, otherwise
            // the full balance is due.
            if (orderData.AgeFrom == null)
            {
                returnStatementDataRow.AmountDue = 0;
            }
            else
            {
                returnStatementDataRow.AmountDue = orderData.Balance;
            }
            returnStatementDataRow.GrandTotal = orderData.GrandOrderTotal;
            // StoreName takes the order's long store caption.
            returnStatementDataRow.StoreName = orderData.StoreCaptionLong;
            returnStatementDataRow.Store = orderData.Store;
            returnStatementDataRow.Salesperson1 = orderData.SalesPerson1;
            returnStatementDataRow.Salesperson2 = orderData.SalesPerson2;
            returnStatementDataRow.Telephone1 = orderData.Telephone1;
            returnStatementDataRow.DateEntered = orderData.DateEntered;
            returnStatementDataRow.DiscountAmount = orderData.DiscountAmount;
            returnStatementDataRow.HeaderSeqNum = orderData.SeqNum;
            returnStatementDataRow.CustomerSeqNum = orderData.CustomerSeqNum;
            returnStatementDataRow.AmountPaidByCustomer = orderData.TotalPaid;
            returnStatementDataRow.DueDate = orderData.DueDate;
            return returnStatementDataRow;
        }

        /// <summary>
        /// Builds one report row per order number. Statement rows are added first, so when an order
        /// number appears in both sources the statement version wins and the order version is
        /// skipped; within one source the first row for a number wins. seqNums collects order
        /// numbers, not sequence numbers, and is the key list for the bulk line and receipt loads.
        /// </summary>
        private static List<ARDataDetailRow> MergeData(ARDetailFindParameters parameters, List<StatementDataRow> statements, List<StatementDataRow> orders)
        {
            Dictionary<string, ARDataDetailRow> returnDataRows = new Dictionary<string, ARDataDetailRow>();
            ARDataDetailRow newRow;
            List<string> seqNums = new List<string>();
            // The customer type names are fetched once and shared by every row built here.
            Dictionary<int, string> jobTypes = Resolvers.CustomerTypeResolver.GetCustomerTypeDct();

            if (statements != null)
            {
                foreach (StatementDataRow statement in statements)
                {
                    newRow = new ARDataDetailRow(statement, jobTypes, parameters.Sort);
                    if (!returnDataRows.ContainsKey(newRow.OrderNumber))
                    {
                        returnDataRows.Add(newRow.OrderNumber, newRow);
                    }
                    // Added even when the row was a duplicate, so seqNums can hold the same number
                    // twice.
                    seqNums.Add(newRow.OrderNumber);
                }
            }

            if (orders != null)
            {
                // Header sequence numbers are collected from all order rows, including those later
                // skipped as duplicates, for a single bulk remark lookup.
                List<int> headerSeqNums = new List<int>();
                Dictionary<int, List<CMNOTES>> orderRemarks;
                foreach (StatementDataRow orderItt in orders)
                {
                    headerSeqNums.Add(orderItt.HeaderSeqNum);
                }

                orderRemarks = new Dictionary<int, List<CMNOTES>>();
                // Remarks are fetched only when remark types were requested; otherwise the empty
                // dictionary means no order row gets bulk remarks.
                if (parameters.RemarkTypes != null && parameters.RemarkTypes.Count != 0)
                {
                    orderRemarks = CMNOTES.BulkGetRemarks(Zenlavo.Model.Flags.SourceDestinationTable.Header, parameters.RemarkTypes, headerSeqNums);
                }

                foreach (StatementDataRow order in orders)
                {
                    // Order rows go through the statement constructor because they were converted
                    // to StatementDataRow earlier, and rows with HeaderSeqNum 0 are dropped. Bulk
                    // remarks are appended after any remarks the constructor copied from the row
                    // itself.
                    if (!returnDataRows.ContainsKey(order.InvoiceNumber) && order.HeaderSeqNum != 0)
                    {
                        newRow = new ARDataDetailRow(order, jobTypes, parameters.Sort);
                        if (orderRemarks.ContainsKey(order.HeaderSeqNum))
                        {
                            foreach (CMNOTES remark in orderRemarks[order.HeaderSeqNum])
                            {
                                newRow.Remarks.Add(remark.RemarkType + ": " + remark.Note);
                            }
                        }
                        if (!returnDataRows.ContainsKey(newRow.OrderNumber))
                        {
                            returnDataRows.Add(newRow.OrderNumber, newRow);
                        }
                        seqNums.Add(newRow.OrderNumber);
                    }
                }
            }

            // Line items are attached only when requested, and only to order numbers present in
            // the merged rows.
            if (parameters.PrintLines)
            {
                foreach (KeyValuePair<string, List<ARLineDataRow>> keyValuePair in ARLineDataRow.Get(seqNums, parameters.UseBillingQuantity))
                {
                    if (returnDataRows.ContainsKey(keyValuePair.Key))
                    {
                        returnDataRows[keyValuePair.Key].ARLineDataRows.AddRange(keyValuePair.Value);
                    }
                }
            }

            // Each receipt adds its discount and finance charge to the row's totals. Receipts with
            // a finance charge of exactly 0 are listed as payments and others as finance charges,
            // so receipts with finance charges of 0 and 12.50 put one row in each list and give a
            // TotalFinanceCharge of 12.50.
            if (parameters.PrintReceipts)
            {
                foreach (KeyValuePair<string, List<Zenlavo.Model.GridDataSources.ReceiptFindDataRow>> keyValuePair in Zenlavo.Model.GridDataSources.ReceiptFindDataRow.BulkList(seqNums))
                {
                    if (returnDataRows.ContainsKey(keyValuePair.Key))
                    {
                        foreach (var itt in keyValuePair.Value)
                        {
                            returnDataRows[keyValuePair.Key].TotalDiscount += itt.DiscountAmount;
                            returnDataRows[keyValuePair.Key].TotalFinanceCharge += itt.FinanceCharge;
                            if (itt.FinanceCharge == 0)
                            {
                                returnDataRows[keyValuePair.Key].ReceiptFindDataRows.Add(itt);
                            }
                            else
                            {
                                returnDataRows[keyValuePair.Key].FinanceChargeDataRows.Add(itt);
                            }
                        }
                    }
                }
            }

            List<ARDataDetailRow> retVal = new List<ARDataDetailRow>();
            // Output follows the dictionary's enumeration, which Sort later replaces.
            // AdditionalInformation, the job number, is blanked on every row unless PrintJobNumber
            // is set.
            foreach (KeyValuePair<string, ARDataDetailRow> keyValuePair in returnDataRows)
            {
                if (!parameters.PrintJobNumber)
                {
                    keyValuePair.Value.AdditionalInformation = "";
                }
                retVal.Add(keyValuePair.Value);
            }

            return retVal;
        }

        /// <summary>
        /// Groups rows by store and then by customer name in sorted dictionaries, so stores come
        /// out in ascending number and customers in name order. Rows are then sorted within each
        /// customer by the chosen key. An option not handled by the switch keeps each customer's
        /// rows in merged order, and since List.Sort is not stable, rows with equal keys may come
        /// out in any order.
        /// </summary>
        private static List<ARDataDetailRow> Sort(ARCollectionsReportSort sortOption, List<ARDataDetailRow> rows)
        {
            List<ARDataDetailRow> returnList = new List<ARDataDetailRow>();

            //Group the rows by store and customer so each customer's rows can be sorted.
            SortedDictionary<int, SortedDictionary<string, List<ARDataDetailRow>>> data = new SortedDictionary<int, SortedDictionary<string, List<ARDataDetailRow>>>();
            foreach (var itt in rows)
            {
                if (!data.ContainsKey(itt.Store))
                {
                    data.Add(itt.Store, new SortedDictionary<string, List<ARDataDetailRow>>());
                }
                if (!data[itt.Store].ContainsKey(itt.Customer))
                {
                    data[itt.Store].Add(itt.Customer, new List<ARDataDetailRow>());
                }
                data[itt.Store][itt.Customer].Add(itt);
            }

            foreach (KeyValuePair<int, SortedDictionary<string, List<ARDataDetailRow>>> store in data)
            {
                // The switch does not depend on the store; it runs once per store and sorts that
                // store's customer lists.
                switch (sortOption)
                {
                    case ARCollectionsReportSort.InvoiceNumber:
                        foreach (KeyValuePair<string, List<ARDataDetailRow>> customers in data[store.Key])
                        {
                            customers.Value.Sort(delegate (ARDataDetailRow row1, ARDataDetailRow row2)
                            {
                                // Invoice numbers compare as strings, so "100" sorts before "99".
                                // A null number on either side returns 1.
                                if (row1.OrderNumber == null || row2.OrderNumber == null)
                                {
                                    return 1;
                                }
                                else
                                {
                                    return row1.OrderNumber.CompareTo(row2.OrderNumber);
                                }
                            });
                        }
                        break;
                    case ARCollectionsReportSort.BillDate:
                        foreach (KeyValuePair<string, List<ARDataDetailRow>> customers in data[store.Key])
                        {
                            customers.Value.Sort(delegate (ARDataDetailRow row1, ARDataDetailRow row2)
                            {
                                // Rows without a bill date sort after dated rows: a null against a
                                // date returns 1, a date against a null returns -1, and two nulls
                                // compare equal.
                                if (row1.BilledDate == null || row2.BilledDate == null)
                                {
                                    return row1.BilledDate == null ? (row2.BilledDate == null ? 0 : 1) : -1;
                                }
                                else
                                {
                                    return row1.BilledDate.CompareTo(row2.BilledDate);
                                }
                            });
                        }
                        break;
                    case ARCollectionsReportSort.OrderDate:
                        foreach (KeyValuePair<string, List<ARDataDetailRow>> customers in data[store.Key])
                        {
                            customers.Value.Sort(delegate (ARDataDetailRow row1, ARDataDetailRow row2)
                            {
                                // Order dates use the same null handling, so undated rows come
                                // last.
                                if (row1.OrderDate == null || row2.OrderDate == null)
                                {
                                    return row1.OrderDate == null ? (row2.OrderDate == null ? 0 : 1) : -1;
                                }
                                else
                                {
                                    return row1.OrderDate.CompareTo(row2.OrderDate);
                                }
                            });
                        }
                        break;
                }
            }

            //Change back to rows from store->customers, resulting in a combination of all rows sorted by store->customer
            foreach (KeyValuePair<int, SortedDictionary<string, List<ARDataDetailRow>>> stores in data)
            {
                foreach (KeyValuePair<string, List<ARDataDetailRow>> customers in data[stores.Key])
                {
                    returnList.AddRange(data[stores.Key][customers.Key]);
                }
            }

            return returnList;
        }

        /// <summary>
        /// Writes long and short store captions onto each row in place and returns the same list.
        /// The store dictionary is loaded once and passed to ResolveDisplayStore for every row.
        /// </summary>
        private static List<ARDataDetailRow> ResolveARDataDisplayStores(List<ARDataDetailRow> inARDataDetailRows)
        {
            List<ARDataDetailRow> returnBids = inARDataDetailRows;
            Dictionary<int, Zenlavo.Model.Types.StoreDisplay> storesDct = Zenlavo.Resolvers.StoreResolver.GetStoresDct();

            foreach (ARDataDetailRow aRDataDetailRow in returnBids)
            {
                Zenlavo.Model.Types.StoreDisplay store = Zenlavo.Resolvers.StoreResolver.ResolveDisplayStore(aRDataDetailRow.Store, storesDct, false);
                aRDataDetailRow.StoreCaptionLong = store.StoreCaptionLong;
                aRDataDetailRow.StoreCaptionShort = store.StoreCaptionShort;
            }

            return returnBids;
        }

        /// <summary>
        /// Returns the order number, which is also the key MergeData uses for the row.
        /// </summary>
        public override string ToString()
        {
            return OrderNumber;
        }
    }
}
