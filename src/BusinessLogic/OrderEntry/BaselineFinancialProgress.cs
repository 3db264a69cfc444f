/*
 * Builds a financial comparison for an order, a billing group or a project, setting figures summed
 * from a stored baseline snapshot against figures read live from invoices, and adds a payment
 * summary. The parameterized constructor, reached through Get, runs GetColumnValues and then
 * GetPaymentInfo. That order is required because GetPaymentInfo derives the variance column and
 * the payment rows from the Current, BaseLine, Delivered, Undelivered and BGChangeOrders columns
 * that GetColumnValues fills. Each column is a BaseLineProgressFields built by one of three
 * readers: GetBaselineAmounts for the snapshot, GetCurrentAmounts for live invoices filtered by
 * delivery or change-order status, and GetQuoteAmounts for project estimates. Every query is keyed
 * by the ReportType and ReportID of BaselineParameters, and a failure while loading is logged
 * rather than thrown.
 */
#region Usings

using NLog;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Composite;

#endregion //Usings

namespace Zenlavo.BusinessLogic.OrderEntry
{
    /// <summary>
    /// An instance is either empty, from the parameterless constructor with every column new and
    /// every payment figure zero, or loaded from the database by the parameterized constructor. The
    /// private loaders are called only from that constructor, so changing BaselineParameters after
    /// construction does not recompute any column.
    /// </summary>
    public class BaselineFinancialProgress
    {
        #region Properties

        /// <summary>
        /// ReportType chooses the tables and joins each query uses (order, billing group or
        /// project), and ReportID is bound as the key of every query. It must be set before
        /// GetColumnValues runs, because every loader reads it.
        /// </summary>
        public BaseLineProgressParameters BaselineParameters { get; set; }

        #region Column values

        /// <summary>
        /// Estimate figures for a project report; for order and billing-group reports it is a new,
        /// unfilled column (see GetColumnValues).
        /// </summary>
        public BaseLineProgressFields EstimatesAndQuotes { get; set; }

        /// <summary>
        /// Figures summed from BaseHead rows whose BaselineOrigin matches the report type, with
        /// line costs from their BaseLine rows, rather than from live invoices, so they stay put
        /// while the Current column moves.
        /// </summary>
        public BaseLineProgressFields BaseLine { get; set; }

        /// <summary>
        /// Live figures for invoices flagged with ChangeOrder = 1 in GroupDetail. For an order
        /// report the query gets a condition that is never true, so this column holds no invoice
        /// rows.
        /// </summary>
        public BaseLineProgressFields BGChangeOrders { get; set; }

        /// <summary>
        /// Live figures limited to invoices whose Del_Date is not empty; its Total becomes
        /// DeliveredOrders.
        /// </summary>
        public BaseLineProgressFields Delivered { get; set; }

        /// <summary>
        /// Live figures limited to invoices whose Del_Date is empty; its Total becomes
        /// UndeliveredOrders.
        /// </summary>
        public BaseLineProgressFields Undelivered { get; set; }

        /// <summary>
        /// Live figures for every matching invoice with no delivery or change-order filter. Its
        /// Total becomes GrandTotal, and each variance field subtracts the BaseLine value from this
        /// column's value.
        /// </summary>
        public BaseLineProgressFields Current { get; set; }

        /// <summary>
        /// Field-by-field Current minus BaseLine, each rounded to two places; for example
        /// Current.TotalCosts 1200 and BaseLine.TotalCosts 1000 give 200, so a positive cost
        /// variance means the live cost is above the baseline.
        /// </summary>
        public BaseLineProgressFields BaseLineVsCurrentVariance { get; set; }

        #endregion //Column values

        #region Payment Info

        /// <summary>
        /// Delivered plus undelivered totals less change orders, computed while UndeliveredOrders
        /// is still positive; for example 6000 + 4000 − 1500 = 8500.
        /// </summary>
        public double OriginalOrders { get; set; }

        /// <summary>
        /// The Total of the BGChangeOrders column, rounded to two places.
        /// </summary>
        public double ChangeOrders { get; set; }

        /// <summary>
        /// Equal to Current.Total after GetPaymentInfo; the starting point of Balance.
        /// </summary>
        public double GrandTotal { get; set; }

        /// <summary>
        /// Sum of Receipt Tot_Amt over invoices of type '' or 'O' whose Control_Num is one of the
        /// report's invoice numbers. It is stored negated, so Balance can be formed by plain
        /// addition.
        /// </summary>
        public double Payments { get; set; }

        /// <summary>
        /// Sum of Receipt Disc_Amt over the same invoices as Payments, also stored negated.
        /// </summary>
        public double Discounts { get; set; }

        /// <summary>
        /// Sum of Tot_FC_Charge over the linked invoices; it stays positive and adds to Balance.
        /// </summary>
        public double FinanceCharges { get; set; }

        /// <summary>
        /// GrandTotal plus the negated Payments and Discounts plus FinanceCharges; for example
        /// 10000 − 3000 − 100 + 50 = 6950.
        /// </summary>
        public double Balance { get; set; }

        /// <summary>
        /// The Total of the Undelivered column. It is positive when OriginalOrders is derived and
        /// negated afterwards, so in CurrentBalanceDue it reduces the amount due.
        /// </summary>
        public double UndeliveredOrders { get; set; }

        /// <summary>
        /// Retainage summed as RetainagePercent times Grand_Inv_Total for billing-group invoices
        /// with a positive percent, NoRetainage = 0 and a non-empty AgeFrom, then stored negated.
        /// It is zero for an order report.
        /// </summary>
        public double DeliveredRetainage { get; set; }

        /// <summary>
        /// Balance plus the negated UndeliveredOrders and DeliveredRetainage; for example 6950 −
        /// 4000 − 100 = 2850.
        /// </summary>
        public double CurrentBalanceDue { get; set; }

        /// <summary>
        /// The Total of the Delivered column, rounded to two places.
        /// </summary>
        public double DeliveredOrders { get; set; }

        #endregion //Payment Info

        #region Miscellaneous

        /// <summary>
        /// DateCreated of the matching BaseHead row, parsed with Date.DateFromString. The
        /// parameterless constructor sets a new Date, and the loading constructor leaves it null if
        /// loading fails before GetPaymentInfo.
        /// </summary>
        public Zenlavo.Model.Types.Date BaselineDate { get; set; }

        #endregion //Miscellaneous

        #endregion //Properties

        #region Public Constructors

        /// <summary>
        /// Produces the empty result that Get returns for null parameters: seven fresh
        /// BaseLineProgressFields columns, zero for every payment figure and a new Date.
        /// </summary>
        public BaselineFinancialProgress()
        {
            this.EstimatesAndQuotes = new BaseLineProgressFields();
            this.BaseLine = new BaseLineProgressFields();
            this.BGChangeOrders = new BaseLineProgressFields();
            this.Delivered = new BaseLineProgressFields();
            this.Undelivered = new BaseLineProgressFields();
            this.Current = new BaseLineProgressFields();
            this.BaseLineVsCurrentVariance = new BaseLineProgressFields();
            this.OriginalOrders = 0;
            this.ChangeOrders = 0;
            this.GrandTotal = 0;
            this.Payments = 0;
            this.Discounts = 0;
            this.FinanceCharges = 0;
            this.Balance = 0;
            this.UndeliveredOrders = 0;
            this.DeliveredRetainage = 0;
            this.CurrentBalanceDue = 0;
            this.DeliveredOrders = 0;
            this.BaselineDate = new Date();
        }//End of BaselineFinancialProgress()

        /// <summary>
        /// Loads the whole comparison from the database. It does not chain to the parameterless
        /// constructor, so with null parameters every column, BaselineParameters and BaselineDate
        /// stay null. Get avoids that by calling it only with non-null parameters.
        /// </summary>
        public BaselineFinancialProgress(BaseLineProgressParameters inParameters)
        {
            if (inParameters != null)
            {
                //********************************************************
                //Now fill in the object being passed back to the lister.
                //********************************************************
                try
                {
                    // Assigned first because every query in both loaders reads ReportType and
                    // ReportID from it.
                    this.BaselineParameters = inParameters;

                    // This must finish before GetPaymentInfo, which subtracts BaseLine from
                    // Current and reads the Delivered, Undelivered and BGChangeOrders totals.
                    this.GetColumnValues();

                    this.GetPaymentInfo();
                }
                catch (Exception ex)
                {
                    // A failure in any query or column read ends loading at that point. The
                    // exception is logged and not rethrown, so the caller gets an object holding
                    // only what was assigned before the failure, with the later columns still null
                    // and payment figures still zero.
                    LOG.Error(ex, "BaselineFinancialProgress ctor", new object[] { ex });
                }
            }
        }//End of BaselineFinancialProgress()

        #endregion //Public Constructors

        #region Private Methods

        /// <summary>
        /// Fills the snapshot column and the four live columns, then the estimates column. Each
        /// live column is a separate full pass through GetCurrentAmounts, so an invoice is read and
        /// costed again for every column whose filter it meets.
        /// </summary>
        private void GetColumnValues()
        {
            // Created empty here so that GetPaymentInfo can assign its fields one by one.
            this.BaseLineVsCurrentVariance = new BaseLineProgressFields();

            this.BaseLine = this.GetBaselineAmounts(ReportBaseLineProgressOn.BaselineAmounts);

            this.BGChangeOrders = this.GetCurrentAmounts(ReportBaseLineProgressOn.BillingGroupChangeOrders);

            this.Delivered = this.GetCurrentAmounts(ReportBaseLineProgressOn.Delivered);

            this.Undelivered = this.GetCurrentAmounts(ReportBaseLineProgressOn.Undelivered);

            // Current applies no delivery or change-order filter, so each invoice that lands in
            // Delivered or Undelivered also lands here.
            this.Current = this.GetCurrentAmounts(ReportBaseLineProgressOn.Current);

            // The estimates column looks up CMCOLDTL by collection for a project report only.
            // The ReportID is used as the collection id. Other report types get an empty column.
            this.EstimatesAndQuotes = this.BaselineParameters.ReportType == BaseLineType.CMMProject
                ? this.GetQuoteAmounts(ReportBaseLineProgressOn.BidProEstimatesAndQuotes)
                : new BaseLineProgressFields();
        }//End of GetColumnValues()

        /// <summary>
        /// Reads live invoice headers for the report and sums their sales, costs, taxes and fees
        /// into one column. The header query is chosen by report type and narrowed by inReportOn.
        /// For each header it then queries CustLine line costs, installer payments and AP expenses,
        /// and, for an original invoice, the related invoices whose Control_Num is its number.
        /// After the loop it derives NetSale, TotalCosts, Total and gross profit from those sums.
        /// </summary>
        private BaseLineProgressFields GetCurrentAmounts(ReportBaseLineProgressOn inReportOn)
        {
            var blpReturn = new BaseLineProgressFields();
            var s = "";

            using (SqlCommand cmdBaseline = DbLogon.SqlCommand)
            {
                //**************************************************
                //Get all of the invoices attached to this project.
                //**************************************************
                if (this.BaselineParameters.ReportType == BaseLineType.CMMProject)
                {
                    // For a project, the headers are the invoices listed in CMCOLDTL under the
                    // report id. The left join to GroupDetail supplies the change-order flag. In
                    // the change-order case the WHERE test on B.ChangeOrder also drops invoices
                    // that have no GroupDetail row, because their flag is NULL.
                    switch (inReportOn)
                    {
                        case ReportBaseLineProgressOn.BillingGroupChangeOrders:
                            cmdBaseline.CommandText = "Select A.SeqNum,A.Inv_Num,A.Inv_Type,A.Control_Num,A.Store,A.Job_City,A.Job_State,A.Job_Zip,A.Tax_Status,A.CC_Tax,A.MiscTax, A.Inv_Total,A.CA_RecycleFee,ISNULL(B.ChangeOrder,0),A.Mat_Only,A.Labor,A.MiscCharge From Header A With (NoLock) Left Outer Join GroupDetail B With (NoLock) On A.SeqNum = B.HeaderSeqNum Where B.ChangeOrder = 1 And A.Inv_Type = '' And A.SeqNum In(Select RelatedTableID From CMCOLDTL With (NoLock) Where CollectionID = @ReportID And RelatedTable = 9)";
                            break;
                        case ReportBaseLineProgressOn.Delivered:
                            cmdBaseline.CommandText = "Select A.SeqNum,A.Inv_Num,A.Inv_Type,A.Control_Num,A.Store,A.Job_City,A.Job_State,A.Job_Zip,A.Tax_Status,A.CC_Tax,A.MiscTax, A.Inv_Total,A.CA_RecycleFee,ISNULL(B.ChangeOrder,0),A.Mat_Only,A.Labor,A.MiscCharge From Header A With (NoLock) Left Outer Join GroupDetail B With (NoLock) On A.SeqNum = B.HeaderSeqNum Where A.Del_Date <> '' And A.Inv_Type = '' And A.SeqNum In(Select RelatedTableID From CMCOLDTL With (NoLock) Where CollectionID = @ReportID And RelatedTable = 9)";
                            break;
                        case ReportBaseLineProgressOn.Undelivered:
                            cmdBaseline.CommandText = "Select A.SeqNum,A.Inv_Num,A.Inv_Type,A.Control_Num,A.Store,A.Job_City,A.Job_State,A.Job_Zip,A.Tax_Status,A.CC_Tax,A.MiscTax, A.Inv_Total,A.CA_RecycleFee,ISNULL(B.ChangeOrder,0),A.Mat_Only,A.Labor,A.MiscCharge From Header A With (NoLock) Left Outer Join GroupDetail B With (NoLock) On A.SeqNum = B.HeaderSeqNum Where A.Del_Date = '' And A.Inv_Type = '' And A.SeqNum In(Select RelatedTableID From CMCOLDTL With (NoLock) Where CollectionID = @ReportID And RelatedTable = 9)";
                            break;
                        default:
                            cmdBaseline.CommandText = "Select A.SeqNum,A.Inv_Num,A.Inv_Type,A.Control_Num,A.Store,A.Job_City,A.Job_State,A.Job_Zip,A.Tax_Status,A.CC_Tax,A.MiscTax, A.Inv_Total,A.CA_RecycleFee,ISNULL(B.ChangeOrder,0),A.Mat_Only,A.Labor,A.MiscCharge From Header A With (NoLock) Left Outer Join GroupDetail B With (NoLock) On A.SeqNum = B.HeaderSeqNum Where A.Inv_Type = '' And A.SeqNum In(Select RelatedTableID From CMCOLDTL With (NoLock) Where CollectionID = @ReportID And RelatedTable = 9)";
                            break;
                    }//End of switch (inReportOn)
                }

                //*******************************************
                //Get the invoice for the order that we want.
                //*******************************************
                if (this.BaselineParameters.ReportType == BaseLineType.Order)
                {
                    // For an order, the report id is the invoice's own SeqNum and the inReportOn
                    // filter is appended as text. The change-order case appends a condition that
                    // is never true, so that column stays empty for orders.
                    switch (inReportOn)
                    {
                        case ReportBaseLineProgressOn.BillingGroupChangeOrders:
                            s = " And 1=2";
                            break;
                        case ReportBaseLineProgressOn.Delivered:
                            s = " And A.Del_Date <> ''";
                            break;
                        case ReportBaseLineProgressOn.Undelivered:
                            s = " And A.Del_Date = ''";
                            break;
                        default:
                            s = "";
                            break;
                    }

                    // Selecting the constant 0 at ordinal 13 keeps the column layout the same as
                    // in the other branches, so the reader below uses one set of ordinals for
                    // every report type.
                    cmdBaseline.CommandText = "Select A.SeqNum,A.Inv_Num,A.Inv_Type,A.Control_Num,A.Store,A.Job_City,A.Job_State,A.Job_Zip,A.Tax_Status,A.CC_Tax,A.MiscTax, A.Inv_Total,A.CA_RecycleFee,0,A.Mat_Only,A.Labor,A.MiscCharge From Header A With (NoLock) Where SeqNum = @ReportID" + s;
                }

                //******************************************************************************
                //Get the invoices that are in the ba`lling group.  The change orders are not.
                //******************************************************************************
                if (this.BaselineParameters.ReportType == BaseLineType.BillingGroup)
                {
                    // For a billing group, headers are reached from the GroupHead with the report
                    // id through GroupDetail. The base text already ends in a WHERE clause, so
                    // each case appends one And condition, and Current runs the base query
                    // unchanged.
                    cmdBaseline.CommandText = "Select A.SeqNum,A.Inv_Num,A.Inv_Type,A.Control_Num,A.Store,A.Job_City,A.Job_State,A.Job_Zip,A.Tax_Status,A.CC_Tax,A.MiscTax, A.Inv_Total,A.CA_RecycleFee,0,A.Mat_Only,A.Labor,A.MiscCharge From GroupHead C With (NoLock) Inner Join GroupDetail B With (NoLock) On C.SeqNum = B.GroupHeadSeqNum Inner Join Header A With (NoLock) On B.HeaderSeqNum = A.SeqNum Where A.Inv_Type = '' And C.SeqNum = @ReportID";

                    switch (inReportOn)
                    {
                        case ReportBaseLineProgressOn.BillingGroupChangeOrders:
                            cmdBaseline.CommandText += " And B.ChangeOrder = 1";
                            break;
                        case ReportBaseLineProgressOn.Delivered:
                            cmdBaseline.CommandText += " And A.Del_Date <> ''";
                            break;
                        case ReportBaseLineProgressOn.Undelivered:
                            cmdBaseline.CommandText += " And A.Del_Date = ''";
                            break;
                    }//End of switch (inReportOn)
                }

                // One binding serves whichever branch set the text, because each of the three
                // branches names its key @ReportID.
                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@ReportID", this.BaselineParameters.ReportID);

                using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                {
                    // The ordinal reads expect non-null values of the exact types: GetInt32 for
                    // the keys and store, GetString for the text columns, GetDouble for amounts. A
                    // NULL or a different SQL type throws, and the constructor then logs the
                    // failure.
                    while (dbread.Read())
                    {
                        int intSeqNum = dbread.GetInt32(0);
                        string strInvNum = dbread.GetString(1);
                        InvoiceType inInvType = InvoiceTypeMethods.GetInvoiceType(dbread.GetString(2));
                        string strCtlNum = dbread.GetString(3);
                        int intStore = dbread.GetInt32(4);
                        string strJobCity = dbread.GetString(5);
                        string strJobState = dbread.GetString(6);
                        string strJobZip = dbread.GetString(7);
                        string strTaxStatus = dbread.GetString(8);
                        double dblSalesTax = dbread.GetDouble(9);
                        double dblMiscTax = dbread.GetDouble(10);
                        double dblInvTotal = dbread.GetDouble(11);
                        double dblFees = dbread.GetDouble(12);

                        double dblMats = dbread.GetDouble(14);
                        double dblLabor = dbread.GetDouble(15);
                        double dblMiscCharges = dbread.GetDouble(16);

                        // dblTaxableCOGS starts at zero for each header, while the totals on
                        // blpReturn keep growing across all headers.
                        double dblTaxableCOGS = 0;
                        bool blnIsService = false;

                        // The tax method is worked out from each invoice's store and job location,
                        // so invoices in one report can be costed under different methods.
                        var enumTaxMethod = TaxMethodHelper.GetTaxMethod(storeCode: intStore, city: strJobCity,
                            state: strJobState, zip: strJobZip);

                        //*********************************************
                        //For the current invoice get the taxable COGS
                        //*********************************************
                        using (SqlCommand cmdInvCogs = DbLogon.SqlCommand)
                        {
                            // Lines are grouped by product type and UseTaxLine, and each line's
                            // cost times quantity is rounded before it is summed. One invoice can
                            // therefore return several rows, and every row adds to the totals.
                            cmdInvCogs.CommandText = "Select dbo.InvType(Pr_Code), UseTaxLine, Sum(Round(((Grs_Cost)*Qty),2)), Sum(Round((Overhead*Qty),2)), Sum(Round((Freight*Qty),2)), Sum(Round(((Load)*Qty),2)) From CustLine With (NoLock) Where Inv_Num = @InvNum Group By dbo.InvType(Pr_Code), UseTaxLine";

                            Zenlavo.Utility.SqlHelper.AddWithValue(cmdInvCogs, "@InvNum", strInvNum);

                            using (SqlDataReader dbreadInv = cmdInvCogs.ExecuteReader())
                            {
                                while (dbreadInv.Read())
                                {
                                    // The type returned by dbo.InvType is compared as text, and
                                    // only "S" counts as service; every other value counts as
                                    // material.
                                    var strInvTypeE = dbreadInv.GetValue(0).ToString();
                                    double dblInvCost = dbreadInv.GetDouble(2);
                                    double dblInvOverhead = dbreadInv.GetDouble(3);
                                    double dblInvFreight = dbreadInv.GetDouble(4);
                                    double dblInvLoad = dbreadInv.GetDouble(5);

                                    // Reset on each grouped row, so after the loop blnIsService
                                    // holds the value set by the last row read for this invoice.
                                    blnIsService = false;

                                    if (strInvTypeE != "S")
                                    {
                                        blpReturn.MaterialLinesCost += dblInvCost;

                                        // Material cost counts as taxable here only under LineTax
                                        // and only on rows whose UseTaxLine is 1. The
                                        // non-short-circuit & evaluates GetByte(1) on every
                                        // material row, so that column must be readable as a byte
                                        // even when the method is not LineTax.
                                        if (enumTaxMethod == TaxMethod.LineTax & dbreadInv.GetByte(1) == 1)
                                        {
                                            dblTaxableCOGS += dblInvCost;
                                        }
                                    }
                                    else
                                    {
                                        blnIsService = true;
                                        blpReturn.ServiceLinesCost += dblInvCost;
                                    }

                                    // Overhead, freight and load go to their own totals on both
                                    // service and material rows, rounded to two places as they are
                                    // added.
                                    blpReturn.OverheadCost += MathHelper.Round(dblInvOverhead, 2);
                                    blpReturn.FreightCost += MathHelper.Round(dblInvFreight, 2);
                                    blpReturn.LoadCost += MathHelper.Round(dblInvLoad, 2);
                                }//End of while (dbreadInv.Read())
                            }//End of using (SqlDataReader dbreadInv = cmdInvCogs.ExecuteReader())
                        }//End of using (SqlCommand cmdInvCogs = DbLogon.SqlCommand)
                        //********************************************
                        //Calculate use tax since it wasn't in build.
                        //********************************************
                        if (!(enumTaxMethod == TaxMethod.SalesTax & Utilities.Inlist(strTaxStatus, "E", "R")))
                        {
                            // Use tax is skipped only when the invoice uses the SalesTax method
                            // and its tax status is E or R. CalcUseTax gets this invoice's taxable
                            // cost, but it also gets the running MaterialLinesCost of every
                            // invoice read so far and the service flag left by the last cost row.
                            OrderTotaler totalsCalc = new OrderTotaler();
                            blpReturn.UseTaxCost += totalsCalc.CalcUseTax(intStore, strJobCity, strJobState, strJobZip, blnIsService, blpReturn.MaterialLinesCost,
                                                                          dblTaxableCOGS);
                        }

                        //**************************************************
                        //Calc the Service Cost, Expenses and Installer Fee.
                        //**************************************************
                        using (SqlCommand cmdResult = DbLogon.SqlCommand)
                        {
                            //*************************************************************************************
                            //This one code gets all the actual direct installer payments on the build invoice.
                            //*************************************************************************************
                            cmdResult.CommandText = "Select SeqNum From Installer With (NoLock) Where Inv_Num = @InvNum And Pay_Cycle <> 'Z' And Pr_Code <> '00'";
                            
                            // Bindings stay on cmdResult for the rest of this block, so each later
                            // query on the same command still carries @InvNum next to its own
                            // parameters.
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmdResult, "@InvNum", strInvNum);
                            
                            using (SqlDataReader dbreadResult = cmdResult.ExecuteReader())
                            {
                                //********************************************************
                                //This code accumulates the amount of the direct service.
                                //********************************************************
                                while (dbreadResult.Read())
                                {
                                    // Installer rows with Pay_Cycle other than Z and Pr_Code other
                                    // than 00 are each priced by
                                    // Provider.CalculateInstallerEarnings. ActualServiceCost is
                                    // kept apart from the cost splits and is not part of
                                    // TotalCosts.
                                    blpReturn.ActualServiceCost += Provider.CalculateInstallerEarnings(dbreadResult.GetInt32(0));
                                }//End of while (dbreadResult.Read())
                            }//End of using (SqlDataReader dbreadResult = cmdResult.ExecuteReader())

                            //************************************************
                            //This code gets the first part of the expenses.
                            //************************************************
                            cmdResult.CommandText = "Select ISNULL(Sum(C.Inv_Tot),0) From Header A With (NoLock) Inner Join APTOINS B With (NoLock) On A.Inv_Num = B.OEInv_Num Inner Join ActsPay C With (NoLock) On B.APInv_Num = C.Inv_Num And B.Supplier = C.Supplier Where A.SeqNum = @Seqnum";
                            
                            // Sums the AP invoices linked to this header through APTOINS by number
                            // and supplier. ISNULL makes the result 0 when none exist, and the
                            // (double) cast unboxes it, so Inv_Tot has to come back as a float.
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmdResult, "@Seqnum", intSeqNum);
                            
                            blpReturn.ExpensesCost += (double)cmdResult.ExecuteScalar();

                            //*********************************************
                            //This code gets the second part of the service.
                            //*********************************************
                            cmdResult.CommandText = "Select B.SeqNum From Header A With (NoLock) Inner Join Installer B With (NoLock) On A.Inv_Num = B.Inv_Num Where B.Pay_Cycle <> 'Z' And B.Pr_Code = '00' And A.SeqNum = @Seqnum";

                            // This query adds no binding of its own: the @Seqnum bound for the AP
                            // query is still on cmdResult and selects the header. Installer rows
                            // with Pr_Code 00 are priced the same way as direct payments but are
                            // added to ExpensesCost.
                            using (SqlDataReader dbreadResult = cmdResult.ExecuteReader())
                            {
                                while (dbreadResult.Read())
                                {
                                    blpReturn.ExpensesCost += Provider.CalculateInstallerEarnings(dbreadResult.GetInt32(0));
                                }//End of while (dbreadResult.Read())
                            }//End of using (SqlDataReader dbreadResult = cmdResult.ExecuteReader())

                            //*******************************
                            //This is the header fee amount
                            //*******************************
                            blpReturn.Fees += dblFees;

                            //*********************************************
                            //Nummy code for getting the income statement.
                            //*********************************************
                            if (inInvType == InvoiceType.OriginalInvoice)
                            {
                                // For an original invoice, the related headers are those whose
                                // Control_Num equals its invoice number. Types O, A and C add
                                // their totals to the matching IncludedInNetSale field and their
                                // sales, taxes and fees to the shared sums.
                                cmdResult.CommandText = "Select Inv_Type,Inv_Total,Mat_Only,Labor,MiscCharge,CC_Tax,MiscTax,CA_RecycleFee From Header With (NoLock) Where Control_Num = @ControlNum";
                                
                                // Bound to this invoice's own Inv_Num, not to the Control_Num
                                // value read from its header, because related invoices point back
                                // to it by its number.
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmdResult, "@ControlNum", strInvNum);
                                
                                using (SqlDataReader dbreadResult = cmdResult.ExecuteReader())
                                {
                                    while (dbreadResult.Read())
                                    {
                                        double dblInvtot = dbreadResult.GetDouble(1);
                                        double dblMat = dbreadResult.GetDouble(2);
                                        double dblLab = dbreadResult.GetDouble(3);
                                        double dblMisc = dbreadResult.GetDouble(4);
                                        double dblTax = dbreadResult.GetDouble(5);
                                        double dblInvMiscTax = dbreadResult.GetDouble(6);
                                        double dblAddonFees = dbreadResult.GetDouble(7);

                                        // Headers of any other type are read but add nothing.
                                        if (Utilities.Inlist(inSource: dbreadResult.GetString(0)
                                                , inListToCheck: new[] { "O", "A", "C" }))
                                        {
                                            //***********************************************
                                            //This is the invoice total to be added in to
                                            //the total gross sale.  This value will not
                                            //include on account credits or prepaid invoices.
                                            //***********************************************
                                            switch (dbreadResult.GetString(0))
                                            {
                                                case "O":
                                                    // For example, an original invoice of 5000 with an O
                                                    // invoice of 300 and an A invoice of 200 ends with
                                                    // Total 5000 + 300 + 200 = 5500 once the sums at the
                                                    // end of the method are applied.
                                                    blpReturn.OveragesIncludedInNetSale += dblInvtot;
                                                    break;

                                                case "A":
                                                    blpReturn.AddOnsIncludedInNetSale += dblInvtot;
                                                    break;

                                                case "C":
                                                    blpReturn.CreditMemosIncludedInNetSale += dblInvtot;
                                                    break;
                                            }//End of switch (dbreadResult.GetString(0))

                                            //*********************************
                                            //This information if for income
                                            //statement color.
                                            //*********************************
                                            blpReturn.MaterialsSale += MathHelper.Round(dblMat, 2);
                                            // The sale fields collect the related invoices'
                                            // amounts here and the build invoice's own amounts
                                            // below, and NetSale is later formed from these fields
                                            // alone.
                                            blpReturn.ServicesSale += MathHelper.Round(dblLab, 2);
                                            blpReturn.MiscChargesSale += MathHelper.Round(dblMisc, 2);
                                            //Tax is being decided on the main orders that are not build.
                                            //Any TaxAmnt listed here will have to be added in to the totals.
                                            blpReturn.SalesTax += MathHelper.Round(dblTax, 2);
                                            //Misc Tax is being decided on the main orders that are not build.
                                            //Any MiscTax amount for Overrages, Add's and such will have to be
                                            //added in to the totals.
                                            blpReturn.MiscTax += MathHelper.Round(dblInvMiscTax, 2);

                                            //*************************************************
                                            //This is the CAD016 Fee and other external fees.
                                            //*************************************************
                                            blpReturn.Fees += MathHelper.Round(dblAddonFees, 2);
                                        }//End of if (Utilities.Inlist(_oValue: dbreadResult.GetString(0), p_lstParams: new [] {"O", "A", "C"}))
                                    }//End of while (dbreadResult.Read())
                                }//End of using (SqlDataReader dbreadResult = cmdResult.ExecuteReader())
                            }//End of if (inInvType == InvoiceType.Invoice)

                            //*********************************************
                            //Calculate the taxable number from the build
                            //invoice.  This will be mats, labor, miscs,
                            //sales tax, misc tax and fees.
                            //*********************************************
                            blpReturn.MaterialsSale += MathHelper.Round(dblMats, 2);
                            // The build invoice's own sales are added for every header whatever
                            // its type, so for an original invoice the related O, A and C sales
                            // above and these amounts together make up its share of NetSale.
                            blpReturn.ServicesSale += MathHelper.Round(dblLabor, 2);
                            blpReturn.MiscChargesSale += MathHelper.Round(dblMiscCharges, 2);
                            //This is tax taxed on the invoice.
                            blpReturn.SalesTax += MathHelper.Round(dblSalesTax, 2);
                            // SalesTax and MiscTax are reported but are part of neither NetSale
                            // nor TotalCosts.
                            blpReturn.MiscTax += MathHelper.Round(dblMiscTax, 2);

                            //*********************************************
                            //Add these numbers up to get the build total.
                            //This calculation does not get tax.  Which the
                            //invoices do not have individual tax lines.
                            //*********************************************
                            blpReturn.Total += MathHelper.Round(dblInvTotal, 2);
                        }//End of using (SqlCommand cmdResult = DbLogon.SqlCommand)
                    }//End of while (dbread.Read())
                }//End of using (SqlDataReader dbread = cmdBaseline.ExecuteReader())

                //***********************
                //Get the net sales.
                //***********************
                blpReturn.NetSale = MathHelper.Round(blpReturn.MaterialsSale + blpReturn.ServicesSale + blpReturn.MiscChargesSale, 2);

                //************************
                //Get the total cost.
                //************************
                blpReturn.TotalCosts = MathHelper.Round(blpReturn.MaterialLinesCost + blpReturn.ServiceLinesCost + blpReturn.OverheadCost + blpReturn.FreightCost + blpReturn.LoadCost + blpReturn.UseTaxCost + blpReturn.ExpensesCost, 2);

                //***********************
                //Now get the invoices.
                //AOs', COs', and Ovgs'
                //***********************
                blpReturn.Total += MathHelper.Round(blpReturn.OveragesIncludedInNetSale + blpReturn.AddOnsIncludedInNetSale + blpReturn.CreditMemosIncludedInNetSale, 2);
                // Total is the build invoices' Inv_Total plus the O, A and C totals, each rounded,
                // then rounded once more. It comes from invoice totals, not from the sale fields
                // that make up NetSale.
                blpReturn.Total = MathHelper.Round(blpReturn.Total, 2);

                //***************************************
                //Figure gross profit and it's percent
                //***************************************
                if (blpReturn.NetSale != 0)
                {
                    // For example, NetSale 1000 and TotalCosts 750 give GrossProfit 250 and
                    // GrossProfitPercent (1000 − 750) / 1000 × 100 = 25. When NetSale is zero,
                    // both keep the values the new BaseLineProgressFields gave them and no
                    // division takes place.
                    blpReturn.GrossProfit = MathHelper.Round(blpReturn.NetSale - blpReturn.TotalCosts, 2);
                    blpReturn.GrossProfitPercent = MathHelper.Round((blpReturn.NetSale - blpReturn.TotalCosts) / blpReturn.NetSale * 100, 2);
                    // Limits the percent to the range −100 to 100; for example NetSale 100 with
                    // TotalCosts 350 gives −250, which is stored as −100.
                    if (blpReturn.GrossProfitPercent < -100)
                    {
                        blpReturn.GrossProfitPercent = -100;
                    }
                    else if (blpReturn.GrossProfitPercent > 100)
                    {
                        blpReturn.GrossProfitPercent = 100;
                    }
                }//End of if (blpReturn.NetSale != 0)
            }//End of using (SqlCommand cmdBaseline = DbLogon.SqlCommand)

            return blpReturn;
        }//End of GetCurrentAmounts(ReportBaseLineProgressOn inReportOn)

        /// <summary>
        /// Reads the stored baseline: BaseHead rows with a matching BaselineOrigin and report key,
        /// each carrying its own totals for expenses, grand total, recycle fee, overages, add-ons,
        /// credit memos and sales. Only line costs and use tax are worked out again, from the
        /// BaseLine child rows; every other figure is summed straight from BaseHead columns, so
        /// this column does not follow later invoice changes.
        /// </summary>
        private BaseLineProgressFields GetBaselineAmounts(ReportBaseLineProgressOn inReportOn)
        {
            var blpReturn = new BaseLineProgressFields();

            using (SqlCommand cmdBaseline = DbLogon.SqlCommand)
            {
                // The base text ends in a space so that the key filter chosen by the switch below
                // can be appended directly.
                cmdBaseline.CommandText = "Select HeaderSeqNum,Inv_Num,Inv_Type,Control_Num,Store,Job_City,Job_State,Job_Zip,Tax_Status,CC_Tax,MiscTax, Expenses,Grand_Inv_Total,CARecycleFee,SeqNum,Overages,AddOns,CreditMemos,Mat_Only,Labor,MiscCharge From dbo.BaseHead With (NoLock) Where BaselineOrigin = @BaselineOrigin And Inv_Type = '' ";

                // The origin string comes from the report type, so BaseHead rows stored under a
                // different origin are not read even when their ids match ReportID.
                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@BaselineOrigin", BaseLineTypeHelper.BaseLineEnumToDBString(inBaseLineType: this.BaselineParameters.ReportType));

                // The same ReportID is matched against CMMProjID, BGHeadSeqNum or HeaderSeqNum
                // depending on the report type.
                switch (this.BaselineParameters.ReportType)
                {
                    case BaseLineType.CMMProject:
                        cmdBaseline.CommandText += " And CMMProjID = @ReportID";
                        break;
                    case BaseLineType.BillingGroup:
                        cmdBaseline.CommandText += " And BGHeadSeqNum = @ReportID";
                        break;
                    case BaseLineType.Order:
                        cmdBaseline.CommandText += " And HeaderSeqNum = @ReportID";
                        break;
                }//End of switch

                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@ReportID", this.BaselineParameters.ReportID);

                using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                {
                    while (dbread.Read())
                    {
                        dbread.GetInt32(0);
                        dbread.GetString(1);
                        InvoiceTypeMethods.GetInvoiceType(dbread.GetString(2));
                        dbread.GetString(3);
                        int intStore = dbread.GetInt32(4);
                        string strJobCity = dbread.GetString(5);
                        string strJobState = dbread.GetString(6);
                        string strJobZip = dbread.GetString(7);
                        string strTaxStatus = dbread.GetString(8);

                        double dblSalesTax = dbread.GetDouble(9);
                        double dblMiscTax = dbread.GetDouble(10);
                        double dblExpenses = dbread.GetDouble(11);
                        double dblInvTotal = dbread.GetDouble(12);
                        double dblCARecycleFee = dbread.GetDouble(13);
                        // SeqNum at ordinal 14 is this BaseHead row's own key and scopes the
                        // line-cost query below; HeaderSeqNum at ordinal 0 is a different column.
                        int intInvSeqNum = dbread.GetInt32(14);
                        double dblOverages = dbread.GetDouble(15);
                        double dblAddons = dbread.GetDouble(16);
                        double dblCreditMemos = dbread.GetDouble(17);
                        double dblMat = dbread.GetDouble(18);
                        double dblLabor = dbread.GetDouble(19);
                        double dblMiscs = dbread.GetDouble(20);
                        // Starts at zero for each baseline head, while the blpReturn totals run
                        // across all heads.
                        double dblTaxableCOGS = 0;
                        bool blnIsService = false;

                        TaxMethod taxmethod = TaxMethodHelper.GetTaxMethod(storeCode: intStore, city: strJobCity,
                            state: strJobState, zip: strJobZip);

                        //******************************************
                        //This calculation is used for 2 purposes.
                        //I. So that the use tax column can be others
                        //   than zero.
                        //II.
                        //******************************************
                        using (SqlCommand cmdInvCogs = DbLogon.SqlCommand)
                        {
                            // Costs come only from BaseLine rows of this head. The text ends in
                            // Where, and the switch completes it with the report key next to
                            // @InvSeqNum.
                            cmdInvCogs.CommandText = "Select dbo.InvType(B.Pr_Code), B.UseTaxLine, Sum(Round(((B.Grs_Cost)*B.Qty),2)), Sum(Round((B.Overhead*B.Qty),2)), Sum(Round((B.Freight*B.Qty),2)), Sum(Round(((B.LineLoad)*B.Qty),2)) From BaseHead A With (NoLock) Inner Join BaseLine B With (NoLock) On A.SeqNum = B.BaseHeadSeqNum Where ";

                            switch (this.BaselineParameters.ReportType)
                            {
                                case BaseLineType.CMMProject:
                                    cmdInvCogs.CommandText += "A.CMMProjID = @ReportID And A.SeqNum = @InvSeqNum Group By dbo.InvType(B.Pr_Code), B.UseTaxLine";
                                    break;
                                case BaseLineType.BillingGroup:
                                    cmdInvCogs.CommandText += "A.BGHeadSeqNum = @ReportID And A.SeqNum = @InvSeqNum Group By dbo.InvType(B.Pr_Code), B.UseTaxLine";
                                    break;
                                case BaseLineType.Order:
                                    cmdInvCogs.CommandText += "A.HeaderSeqNum = @ReportID And A.SeqNum = @InvSeqNum Group By dbo.InvType(B.Pr_Code), B.UseTaxLine";
                                    break;
                            }//End of switch (this.BaselineParameters.ReportType)

                            Zenlavo.Utility.SqlHelper.AddWithValue(cmdInvCogs, "@ReportID", this.BaselineParameters.ReportID);
                            // Both names must be bound because every variant of the cost query
                            // filters on the report key and on the head's SeqNum.
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmdInvCogs, "@InvSeqNum", intInvSeqNum);

                            using (SqlDataReader dbreadInvCogs = cmdInvCogs.ExecuteReader())
                            {
                                while (dbreadInvCogs.Read())
                                {
                                    double dblInvCost = dbreadInvCogs.GetDouble(2);
                                    double dblInvOverhead = dbreadInvCogs.GetDouble(3);
                                    double dblInvFreight = dbreadInvCogs.GetDouble(4);
                                    double dblInvLoad = dbreadInvCogs.GetDouble(5);
                                    blnIsService = false;

                                    if (dbreadInvCogs.GetValue(0).ToString() != "S")
                                    {
                                        blpReturn.MaterialLinesCost += MathHelper.Round(dblInvCost, 2);

                                        // Here every material row counts as taxable under the
                                        // SalesTax method, and under LineTax only rows with
                                        // UseTaxLine 1 do. The short-circuit operators read
                                        // GetByte(1) only under LineTax, and costs are rounded
                                        // before they are added.
                                        if ((taxmethod == TaxMethod.SalesTax) || ((taxmethod == TaxMethod.LineTax) && (dbreadInvCogs.GetByte(1) == 1)))
                                        {
                                            dblTaxableCOGS += MathHelper.Round(dblInvCost, 2);
                                        }
                                    }
                                    else
                                    {
                                        blnIsService = true;
                                        blpReturn.ServiceLinesCost += dblInvCost;
                                    }

                                    blpReturn.OverheadCost += MathHelper.Round(dblInvOverhead, 2);
                                    blpReturn.FreightCost += MathHelper.Round(dblInvFreight, 2);
                                    blpReturn.LoadCost += MathHelper.Round(dblInvLoad, 2);
                                }//End of while (dbreadInvCogs.Read())
                            }//End of using (SqlDataReader dbreadInvCogs = cmdInvCogs.ExecuteReader())
                        }//End of using (SqlCommand cmdInvCogs = DbLogon.SqlCommand)
                        //********************************************
                        //Calculate use tax since it wasn't in build.
                        //********************************************
                        if (!(taxmethod == TaxMethod.SalesTax & Utilities.Inlist(strTaxStatus, new[] { "E", "R" })))
                        {
                            // Same exemption rule as in the live column: only the SalesTax method
                            // with status E or R skips use tax. CalcUseTax again gets the running
                            // MaterialLinesCost across heads and this head's taxable cost.
                            OrderTotaler totalsCalc = new OrderTotaler();
                            blpReturn.UseTaxCost += totalsCalc.CalcUseTax(intStore, strJobCity, strJobState, strJobZip, blnIsService,
                                                                          blpReturn.MaterialLinesCost, dblTaxableCOGS);
                        }

                        //******************************************************************************
                        //This part of the code is sumarizing the output that will show up in Baseline.
                        //******************************************************************************
                        blpReturn.ExpensesCost += MathHelper.Round(dblExpenses, 2);
                        // Expenses and fees come from stored columns instead of installer and AP
                        // lookups, and ActualServiceCost is not set anywhere in this method.
                        blpReturn.Fees += MathHelper.Round(dblCARecycleFee, 2);
                        // Overages, add-ons and credit memos are stored per head and are summed
                        // here as they are, rounded to two places.
                        blpReturn.OveragesIncludedInNetSale += MathHelper.Round(dblOverages, 2);
                        blpReturn.AddOnsIncludedInNetSale += MathHelper.Round(dblAddons, 2);
                        blpReturn.CreditMemosIncludedInNetSale += MathHelper.Round(dblCreditMemos, 2);
                        blpReturn.MaterialsSale += MathHelper.Round(dblMat, 2);
                        blpReturn.ServicesSale += MathHelper.Round(dblLabor, 2);
                        blpReturn.MiscChargesSale += MathHelper.Round(dblMiscs, 2);
                        blpReturn.SalesTax += MathHelper.Round(dblSalesTax, 2);
                        blpReturn.MiscTax += MathHelper.Round(dblMiscTax, 2);
                        // Total is the stored Grand_Inv_Total summed per head; the O, A and C
                        // amounts are not added on top of it afterwards.
                        blpReturn.Total += MathHelper.Round(dblInvTotal, 2);
                        // NetSale grows by each head's materials, labor and misc charges rounded
                        // together; for example 1000.004 + 499.999 + 0 = 1500.003 adds 1500.00.
                        blpReturn.NetSale += MathHelper.Round(dblMat + dblLabor + dblMiscs, 2);
                    }//End of while (dbread.Read())

                    //************************
                    //Get the total cost.
                    //************************
                    blpReturn.TotalCosts = MathHelper.Round(blpReturn.MaterialLinesCost + blpReturn.ServiceLinesCost + blpReturn.OverheadCost + blpReturn.FreightCost + blpReturn.LoadCost + blpReturn.UseTaxCost + blpReturn.ExpensesCost, 2);
                }//End of using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
            }//End of using (SqlCommand cmdBaseline = DbLogon.SqlCommand)

            //***************************************
            //Figure gross profit and it's percent.
            //***************************************
            if (blpReturn.NetSale != 0)
            {
                // The same gross-profit rule as the live column, applied after the reader has
                // closed; a zero NetSale leaves both fields as they were.
                blpReturn.GrossProfit = MathHelper.Round(blpReturn.NetSale - blpReturn.TotalCosts, 2);
                blpReturn.GrossProfitPercent = MathHelper.Round((blpReturn.NetSale - blpReturn.TotalCosts) / blpReturn.NetSale * 100, 2);
                if (blpReturn.GrossProfitPercent < -100)
                {
                    blpReturn.GrossProfitPercent = -100;
                }
                else if (blpReturn.GrossProfitPercent > 100)
                {
                    blpReturn.GrossProfitPercent = 100;
                }
            }

            return blpReturn;
        }//End of GetBaselineAmounts(ReportBaseLineProgressOn inReportOn)

        /// <summary>
        /// Builds the estimates column from Estimate headers listed in CMCOLDTL under the report id
        /// with Included = 1, costing each from its EstLine rows. ExpensesCost and the three
        /// IncludedInNetSale fields are set to zero on every row. Sales, taxes, NetSale, material
        /// and service costs are added without rounding; only Total, overhead, freight and load are
        /// rounded as they are added.
        /// </summary>
        private BaseLineProgressFields GetQuoteAmounts(ReportBaseLineProgressOn inReportOn)
        {
            var blpReturn = new BaseLineProgressFields();

            using (SqlCommand cmdBaseline = DbLogon.SqlCommand)
            {
                cmdBaseline.CommandText = "Select A.SeqNum,A.Inv_Num,A.Inv_Type,A.Control_Num,A.Store,A.Job_City,A.Job_State,A.Job_Zip,A.Tax_Status,A.CC_Tax,A.MiscTax, A.Grand_Inv_Total,A.CA_RecycleFee,A.Mat_Only,A.Labor,A.MiscCharge From Estimate A With (NoLock) Where A.SeqNum In (Select RelatedTableID From CMCOLDTL With (NoLock) Where CollectionID = @CollectionID And RelatedTable = 10 And Included = 1)";
                
                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@CollectionID", this.BaselineParameters.ReportID);
                
                using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                {
                    while (dbread.Read())
                    {
                        dbread.GetInt32(0);
                        // The estimate's Inv_Num selects its EstLine rows in the cost query below.
                        string strInvNumE = dbread.GetString(1);
                        InvoiceTypeMethods.GetInvoiceType(dbread.GetString(2));
                        dbread.GetString(3);
                        int intStore = dbread.GetInt32(4);
                        string strJobCity = dbread.GetString(5);
                        string strJobState = dbread.GetString(6);
                        string strJobZip = dbread.GetString(7);
                        string strTaxStatus = dbread.GetString(8);

                        double dblSalesTax = dbread.GetDouble(9);
                        double dblMiscTax = dbread.GetDouble(10);
                        // Ordinal 11 here is Grand_Inv_Total, where the live query reads Inv_Total
                        // at the same position.
                        double dblInvTotal = dbread.GetDouble(11);
                        double dblCARecycleFee = dbread.GetDouble(12);
                        double dblMat = dbread.GetDouble(13);
                        double dblLabor = dbread.GetDouble(14);
                        double dblMiscs = dbread.GetDouble(15);
                        double dblTaxableCOGS = 0;

                        TaxMethod taxmethod = TaxMethodHelper.GetTaxMethod(storeCode: intStore, city: strJobCity,
                            state: strJobState, zip: strJobZip);

                        //******************************************
                        //This calculation is used for 2 purposes.
                        //I. So that the use tax column can be others
                        //   than zero.
                        //II.
                        //******************************************
                        using (SqlCommand cmdInvCogs = DbLogon.SqlCommand)
                        {
                            // Same grouping and rounding of cost times quantity as the live query,
                            // but over EstLine.
                            cmdInvCogs.CommandText = "Select dbo.InvType(Pr_Code), UseTaxLine, Sum(Round(((Grs_Cost)*Qty),2)), Sum(Round((Overhead*Qty),2)), Sum(Round((Freight*Qty),2)), Sum(Round(((Load)*Qty),2)) From EstLine With (NoLock) Where Inv_Num = @InvNum Group By dbo.InvType(Pr_Code), UseTaxLine";
                            
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmdInvCogs, "@InvNum", strInvNumE);
                            
                            using (SqlDataReader dbreadInvCogs = cmdInvCogs.ExecuteReader())
                            {
                                while (dbreadInvCogs.Read())
                                {
                                    double dblInvCost = dbreadInvCogs.GetDouble(2);
                                    double dblInvOverhead = dbreadInvCogs.GetDouble(3);
                                    double dblInvFreight = dbreadInvCogs.GetDouble(4);
                                    double dblInvLoad = dbreadInvCogs.GetDouble(5);

                                    if (dbreadInvCogs.GetValue(0).ToString() != "S")
                                    {
                                        blpReturn.MaterialLinesCost += dblInvCost;

                                        // Same taxable rule as the baseline column: every material
                                        // row under SalesTax, and only rows with UseTaxLine 1
                                        // under LineTax.
                                        if ((taxmethod == TaxMethod.SalesTax) || ((taxmethod == TaxMethod.LineTax) && (dbreadInvCogs.GetByte(1) == 1)))
                                        {
                                            dblTaxableCOGS += dblInvCost;
                                        }
                                    }
                                    else
                                    {
                                        blpReturn.ServiceLinesCost += dblInvCost;
                                    }

                                    blpReturn.OverheadCost += MathHelper.Round(dblInvOverhead, 2);
                                    blpReturn.FreightCost += MathHelper.Round(dblInvFreight, 2);
                                    blpReturn.LoadCost += MathHelper.Round(dblInvLoad, 2);
                                }//End of while (dbreadInvCogs.Read())
                            }//End of using (SqlDataReader dbreadInvCogs = cmdInvCogs.ExecuteReader())
                        }//End of using (SqlCommand cmdInvCogs = DbLogon.SqlCommand)
                        //********************************************
                        //Calculate use tax since it wasn't in build.
                        //********************************************
                        if (!(taxmethod == TaxMethod.SalesTax & Utilities.Inlist(strTaxStatus, new[] { "E", "R" })))
                        {
                            // True once any service cost has built up across all estimates read so
                            // far, not just this one; for example, if the first estimate has
                            // service lines, the flag is true for every later estimate.
                            var blnService = (blpReturn.ServiceLinesCost > 0);
                            OrderTotaler totalsCalc = new OrderTotaler();
                            blpReturn.UseTaxCost += totalsCalc.CalcUseTax(intStore, strJobCity, strJobState, strJobZip, blnService,
                                                                          blpReturn.MaterialLinesCost, dblTaxableCOGS);
                        }

                        // Assigned rather than added, so each row resets these four fields to
                        // zero.
                        blpReturn.ExpensesCost = 0;
                        blpReturn.Fees += dblCARecycleFee;
                        blpReturn.OveragesIncludedInNetSale = 0;
                        blpReturn.AddOnsIncludedInNetSale = 0;
                        blpReturn.CreditMemosIncludedInNetSale = 0;
                        blpReturn.MaterialsSale += dblMat;
                        blpReturn.ServicesSale += dblLabor;
                        blpReturn.MiscChargesSale += dblMiscs;
                        blpReturn.SalesTax += dblSalesTax;
                        blpReturn.MiscTax += dblMiscTax;
                        blpReturn.Total += MathHelper.Round(dblInvTotal, 2);
                        // NetSale is an unrounded running sum; rounding is applied only in
                        // TotalCosts and the gross-profit lines.
                        blpReturn.NetSale += (dblMat + dblLabor + dblMiscs);
                    }//End of while (dbread.Read())

                    //************************
                    //Get the total cost.
                    //************************
                    blpReturn.TotalCosts = MathHelper.Round(blpReturn.MaterialLinesCost + blpReturn.ServiceLinesCost + blpReturn.OverheadCost + blpReturn.FreightCost + blpReturn.LoadCost + blpReturn.UseTaxCost + blpReturn.ExpensesCost, 2);
                    
                    //***************************************
                    //Figure gross profit and it's percent
                    //***************************************
                    if (blpReturn.NetSale != 0)
                    {
                        // Computed inside the reader's using block, with the same rule and the
                        // same −100 to 100 limit as the other columns.
                        blpReturn.GrossProfit = MathHelper.Round(blpReturn.NetSale - blpReturn.TotalCosts, 2);
                        blpReturn.GrossProfitPercent = MathHelper.Round((blpReturn.NetSale - blpReturn.TotalCosts) / blpReturn.NetSale * 100, 2);
                        if (blpReturn.GrossProfitPercent < -100)
                        {
                            blpReturn.GrossProfitPercent = -100;
                        }
                        else if (blpReturn.GrossProfitPercent > 100)
                        {
                            blpReturn.GrossProfitPercent = 100;
                        }
                    }//End of if (blpReturn.NetSale != 0)
                }//End of using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
            }//End of using (SqlCommand cmdBaseline = DbLogon.SqlCommand)

            return blpReturn;
        }

        /// <summary>
        /// Reads the baseline date, derives the variance column from Current and BaseLine, then
        /// turns the live totals and the receipt, finance-charge and retainage data into payment
        /// rows. It needs GetColumnValues to have run first. The second command runs several
        /// queries in turn and its bindings accumulate, so later queries can rely on names bound by
        /// earlier ones.
        /// </summary>
        private void GetPaymentInfo()
        {
            using (SqlCommand cmdBaseline = DbLogon.SqlCommand)
            {
                //*************************************************
                //Get the date that the baseline was created.
                //*************************************************
                switch (this.BaselineParameters.ReportType)
                {
                    case BaseLineType.Order:
                        cmdBaseline.CommandText = "Select DateCreated From BaseHead With (NoLock) Where HeaderSeqNum = @ReportID And BaselineOrigin = @BaselineOrigin ";
                        break;
                    case BaseLineType.BillingGroup:
                        cmdBaseline.CommandText = "Select DateCreated From BaseHead With (NoLock) Where BGHeadSeqNum = @ReportID And BaselineOrigin = @BaselineOrigin ";
                        break;
                    case BaseLineType.CMMProject:
                        cmdBaseline.CommandText = "Select DateCreated From BaseHead With (NoLock) Where CMMProjID = @ReportID And BaselineOrigin = @BaselineOrigin ";
                        break;
                }//End of switch (this.BaselineParameters.ReportType)

                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@ReportID", this.BaselineParameters.ReportID);
                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@BaselineOrigin", BaseLineTypeHelper.BaseLineEnumToDBString(inBaseLineType: this.BaselineParameters.ReportType));

                // ExecuteScalar returns the first column of the first row, so when several
                // BaseHead rows match, as a project or billing group can have, the date comes from
                // whichever row the server returns first. The cast expects DateCreated to be
                // stored as text.
                string strDate = (string) cmdBaseline.ExecuteScalar();

                this.BaselineDate = Date.DateFromString(strDate);
            }//End of using (SqlCommand cmdBaseline = DbLogon.SqlCommand)
            
            //*****************************************************
            //Get a calculated amount of the 
            //difference in the cost (current - baseline) of order
            //*****************************************************
            this.BaseLineVsCurrentVariance.MaterialLinesCost = MathHelper.Round(this.Current.MaterialLinesCost - this.BaseLine.MaterialLinesCost, 2);
            // Each field is derived on its own from the two columns rather than from other
            // variance fields, so TotalCosts variance is the difference of the two TotalCosts
            // values.
            this.BaseLineVsCurrentVariance.ServiceLinesCost = MathHelper.Round(this.Current.ServiceLinesCost - this.BaseLine.ServiceLinesCost, 2);
            this.BaseLineVsCurrentVariance.ActualServiceCost = MathHelper.Round(this.Current.ActualServiceCost - this.BaseLine.ActualServiceCost, 2);
            this.BaseLineVsCurrentVariance.OverheadCost = MathHelper.Round(this.Current.OverheadCost - this.BaseLine.OverheadCost, 2);
            this.BaseLineVsCurrentVariance.FreightCost = MathHelper.Round(this.Current.FreightCost - this.BaseLine.FreightCost, 2);
            this.BaseLineVsCurrentVariance.LoadCost = MathHelper.Round(this.Current.LoadCost - this.BaseLine.LoadCost, 2);
            this.BaseLineVsCurrentVariance.ExpensesCost = MathHelper.Round(this.Current.ExpensesCost - this.BaseLine.ExpensesCost, 2);
            this.BaseLineVsCurrentVariance.UseTaxCost = MathHelper.Round(this.Current.UseTaxCost - this.BaseLine.UseTaxCost, 2);
            this.BaseLineVsCurrentVariance.TotalCosts = MathHelper.Round(this.Current.TotalCosts - this.BaseLine.TotalCosts, 2);

            //*****************************************************
            //Get a calculated amount of the 
            //difference in the cost (current - baseline) of order
            //*****************************************************
            this.BaseLineVsCurrentVariance.MaterialsSale = MathHelper.Round(this.Current.MaterialsSale - this.BaseLine.MaterialsSale, 2);
            this.BaseLineVsCurrentVariance.ServicesSale = MathHelper.Round(this.Current.ServicesSale - this.BaseLine.ServicesSale, 2);
            this.BaseLineVsCurrentVariance.MiscChargesSale = MathHelper.Round(this.Current.MiscChargesSale - this.BaseLine.MiscChargesSale, 2);
            // NetSale variance follows from the two NetSale values, which each column builds in
            // its own way from its sale fields.
            this.BaseLineVsCurrentVariance.NetSale = MathHelper.Round(this.Current.NetSale - this.BaseLine.NetSale, 2);

            //*****************************************************
            //Get a calculated amount of the 
            //difference in the cost (current - baseline) of order
            //*****************************************************
            this.BaseLineVsCurrentVariance.GrossProfit = MathHelper.Round(this.Current.GrossProfit - this.BaseLine.GrossProfit, 2);
            // Percent variance is in percentage points; for example 25 live against 30 in the
            // baseline gives −5.
            this.BaseLineVsCurrentVariance.GrossProfitPercent = MathHelper.Round(this.Current.GrossProfitPercent - this.BaseLine.GrossProfitPercent, 2);
            this.BaseLineVsCurrentVariance.SalesTax = MathHelper.Round(this.Current.SalesTax - this.BaseLine.SalesTax, 2);
            this.BaseLineVsCurrentVariance.MiscTax = MathHelper.Round(this.Current.MiscTax - this.BaseLine.MiscTax, 2);
            this.BaseLineVsCurrentVariance.Fees = MathHelper.Round(this.Current.Fees - this.BaseLine.Fees, 2);
            this.BaseLineVsCurrentVariance.Total = MathHelper.Round(this.Current.Total - this.BaseLine.Total, 2);
            this.BaseLineVsCurrentVariance.OveragesIncludedInNetSale = MathHelper.Round(this.Current.OveragesIncludedInNetSale - this.BaseLine.OveragesIncludedInNetSale, 2);
            this.BaseLineVsCurrentVariance.AddOnsIncludedInNetSale = MathHelper.Round(this.Current.AddOnsIncludedInNetSale - this.BaseLine.AddOnsIncludedInNetSale, 2);
            this.BaseLineVsCurrentVariance.CreditMemosIncludedInNetSale = MathHelper.Round(this.Current.CreditMemosIncludedInNetSale - this.BaseLine.CreditMemosIncludedInNetSale, 2);

            //*******************************************************
            //Get the Delivered orders.
            //*******************************************************
            this.DeliveredOrders = MathHelper.Round(this.Delivered.Total, 2);

            //*******************************************************
            //Get the Undelivered orders.
            //*******************************************************
            this.UndeliveredOrders = MathHelper.Round(this.Undelivered.Total, 2);

            //*******************************************************
            //Get the Billing group change orders.
            //*******************************************************
            this.ChangeOrders = MathHelper.Round(this.BGChangeOrders.Total, 2);

            //***************************************************
            //This is the Original Orders part, the first row
            //***************************************************
            this.OriginalOrders = MathHelper.Round((this.DeliveredOrders + this.UndeliveredOrders - this.ChangeOrders), 2);

            //*******************************************************
            //The grand total amount should be the amount on order.
            //*******************************************************
            this.GrandTotal = MathHelper.Round(this.Current.Total, 2);

            //***************************************
            //This is the yough part.  Payments
            //***************************************
            using (SqlCommand cmdBaseline = DbLogon.SqlCommand)
            {
                //**************************************************
                //Get all of the invoices attached to this project.
                //**************************************************
                switch (this.BaselineParameters.ReportType)
                {
                    // For a project, invoices come from CMCOLDTL; their numbers are matched to
                    // Control_Num on invoices of type '' or 'O', whose Receipt rows are summed.
                    case BaseLineType.CMMProject:
                        cmdBaseline.CommandText = "Select ISNULL(Sum(D.Tot_Amt),0),ISNULL(Sum(D.Disc_Amt),0) From CMCOLDTL A With (NoLock) Inner Join Header B On A.RelatedTableID = B.SeqNum Inner Join Header C On B.Inv_Num = C.Control_Num Inner Join Receipt D On C.Inv_Num = D.Inv_Num Where CollectionID = @inReportID And RelatedTable = 9 And B.Inv_Type = ''  And (C.Inv_Type = '' Or C.Inv_Type = 'O')";
                        break;
                    case BaseLineType.Order:
                        // For an order, the subquery turns the header SeqNum into its Inv_Num, and
                        // receipts of invoices pointing to that number are summed.
                        cmdBaseline.CommandText = "Select ISNULL(Sum(B.Tot_Amt),0), ISNULL(Sum(B.Disc_Amt),0) From Header A With (NoLock) Inner Join Receipt B On A.Inv_Num = B.Inv_Num Where A.Control_Num = (Select Inv_Num From Header With (NoLock) Where SeqNum = @inReportID) And (A.Inv_Type = '' Or A.Inv_Type = 'O')";
                        break;
                    case BaseLineType.BillingGroup:
                        // For a billing group, the group's GroupDetail rows give the headers, and
                        // receipts are summed the same way as for a project.
                        cmdBaseline.CommandText = "Select ISNULL(Sum(D.Tot_Amt),0), ISNULL(Sum(D.Disc_Amt),0) From GroupDetail A With (NoLock) Inner Join Header B On A.HeaderSeqNum = B.SeqNum Inner Join Header C On B.Inv_Num = C.Control_Num Inner Join Receipt D On C.Inv_Num = D.Inv_Num Where GroupHeadSeqNum = @inReportID And (C.Inv_Type = '' Or C.Inv_Type = 'O')";
                        break;
                }//End of switch (this.BaselineParameters.ReportType)

                // Bound as @inReportID; it stays on this command and is what the billing-group
                // retainage query below uses.
                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@inReportID", this.BaselineParameters.ReportID);

                using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                {
                    while (dbread.Read())
                    {
                        // The aggregate query returns a single row, so the loop assigns each
                        // figure once.
                        this.Payments = MathHelper.Round(dbread.GetDouble(0), 2);
                        this.Discounts = MathHelper.Round(dbread.GetDouble(1), 2);
                    }//End of while (dbread.Read())
                }//End of using (SqlDataReader dbread = cmdBaseline.ExecuteReader())

                switch (this.BaselineParameters.ReportType)
                {
                    case BaseLineType.CMMProject:
                        // Finance charges are summed over the same linked invoices as payments,
                        // read from Tot_FC_Charge on the headers instead of from Receipt.
                        cmdBaseline.CommandText = "Select ISNULL(Sum(C.Tot_FC_Charge),0) From CMCOLDTL A With (NoLock) Inner Join Header B On A.RelatedTableID = B.SeqNum Inner Join Header C On B.Inv_Num = C.Control_Num Where CollectionID = @ReportID And RelatedTable = 9 And B.Inv_Type = '' And (C.Inv_Type = '' Or C.Inv_Type = 'O')";
                        break;
                    case BaseLineType.Order:
                        cmdBaseline.CommandText = "Select ISNULL(Sum(Tot_FC_Charge),0) From Header With (NoLock) Where Control_Num = (Select Inv_Num From Header With (NoLock) Where SeqNum = @ReportID)";
                        break;
                    case BaseLineType.BillingGroup:
                        cmdBaseline.CommandText = "Select ISNULL(Sum(C.Tot_FC_Charge),0) From GroupDetail A With (NoLock) Inner Join Header B On A.HeaderSeqNum = B.SeqNum Inner Join Header C On B.Inv_Num = C.Control_Num Where GroupHeadSeqNum = @ReportID And (C.Inv_Type = '' Or C.Inv_Type = 'O')";
                        break;
                }//End of switch (this.BaselineParameters.ReportType)

                // A second binding with the same value under @ReportID, added next to @inReportID
                // for this query.
                Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@ReportID", this.BaselineParameters.ReportID);

                // ISNULL makes the result non-null, and the unboxing cast needs Tot_FC_Charge sums
                // to come back as a float.
                this.FinanceCharges = (double)cmdBaseline.ExecuteScalar();

                //convert to negative number
                this.Payments = this.Payments * -1;
                this.Discounts = this.Discounts * -1;

                // GrandTotal is the Current total, so Balance covers every live invoice, delivered
                // or not; undelivered amounts are taken off later in CurrentBalanceDue.
                this.Balance = MathHelper.Round((this.GrandTotal + this.Payments + this.Discounts + this.FinanceCharges), 2);
                // Negated only after OriginalOrders has used the positive value; moving this line
                // earlier would change OriginalOrders.
                this.UndeliveredOrders = this.UndeliveredOrders * -1;

                switch (this.BaselineParameters.ReportType)
                {
                    case BaseLineType.CMMProject:
                        // Project retainage takes billing-group invoices that are also in the
                        // project's CMCOLDTL collection, with a positive RetainagePercent and
                        // NoRetainage = 0.
                        cmdBaseline.CommandText = "Select  A.RetainageDays,A.RetainagePercent,C.Grand_Inv_Total,C.Del_Date,C.AgeFrom From GroupHead A With (NoLock)Join GroupDetail B With (NoLock) On A.SeqNum = B.GroupHeadSeqNum Join Header C With (NoLock) On B.HeaderSeqNum = C.SeqNum Join CMCOLDTL D With (NoLock) On C.Seqnum = D.RelatedTableID Where D.CollectionID = @inReportIDNum And D.RelatedTable = 9 And A.RetainagePercent > 0 And B.NoRetainage = 0";

                        // Uses a third name because @inReportID and @ReportID are already bound on
                        // this command.
                        Zenlavo.Utility.SqlHelper.AddWithValue(cmdBaseline, "@inReportIDNum", this.BaselineParameters.ReportID);

                        using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                        {
                            while (dbread.Read())
                            {
                                dbread.GetInt32(0);
                                double dblRetPerc = dbread.GetDouble(1);
                                double dblInvTot = dbread.GetDouble(2);
                                string strAgeFrom = dbread.GetString(4);

                                // Only rows with a non-empty AgeFrom add retainage; for example
                                // RetainagePercent 0.05 and Grand_Inv_Total 2000 add 100.
                                // GetString throws on a NULL AgeFrom, so the column must be
                                // non-null.
                                if (!string.IsNullOrEmpty(strAgeFrom))
                                {
                                    this.DeliveredRetainage += MathHelper.Round((dblRetPerc * dblInvTot), 2);
                                }
                            }//End of while (dbread.Read())
                        }//End of using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                        break;

                    case BaseLineType.Order:
                        // Orders carry no retainage.
                        this.DeliveredRetainage = 0;
                        break;

                    case BaseLineType.BillingGroup:
                        // No binding is added here; the @inReportID bound for the payments query
                        // supplies the group id.
                        cmdBaseline.CommandText = "Select A.RetainageDays, A.RetainagePercent, C.Grand_Inv_Total, C.Del_Date, C.AgeFrom From GroupHead A With (NoLock) Join GroupDetail B With (NoLock) On A.SeqNum = B.GroupHeadSeqNum Join Header C With (NoLock) On B.HeaderSeqNum = C.SeqNum Where A.SeqNum = @inReportID And A.RetainagePercent > 0 And B.NoRetainage = 0";

                        using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                        {
                            while (dbread.Read())
                            {
                                dbread.GetInt32(0);
                                double dblRetPerc = dbread.GetDouble(1);
                                double dblInvTot = dbread.GetDouble(2);
                                string strAgeFrom = dbread.GetString(4);

                                if (!string.IsNullOrEmpty(strAgeFrom))
                                {
                                    this.DeliveredRetainage += MathHelper.Round((dblRetPerc * dblInvTot), 2);
                                }
                            }//End of while (dbread.Read())
                        }//End of using (SqlDataReader dbread = cmdBaseline.ExecuteReader())
                        break;
                }//End of (this.BaselineParameters.ReportType)

                // Negated so that adding it reduces CurrentBalanceDue.
                this.DeliveredRetainage = this.DeliveredRetainage * -1;

                // The amount due now: the running balance with undelivered work and delivered
                // retainage taken off, both already negative.
                this.CurrentBalanceDue = MathHelper.Round((this.Balance + this.UndeliveredOrders + this.DeliveredRetainage), 2);
            }//End of using (SqlCommand cmdBaseline = DbLogon.SqlCommand)
        }//End of GetPaymentInfo()

        #endregion //Private Methods

        #region Public Methods

        #region Get

        /// <summary>
        /// Entry point for callers. Null parameters give the empty instance with all figures at
        /// zero; otherwise the loading constructor runs, which logs rather than throws, so an
        /// instance is returned in both cases. The default instance is built first and replaced
        /// when parameters are present.
        /// </summary>
        public static BaselineFinancialProgress Get(BaseLineProgressParameters inParams)
        {
            BaselineFinancialProgress blp = new BaselineFinancialProgress();

            if (inParams != null)
            {
                blp = new BaselineFinancialProgress(inParams);
            }

            return blp;
        }//End of Get(BaseLineProgressParameters inParams)

        #endregion //Get

        #endregion //Public Methods

        #region Declarations

        /// <summary>
        /// Static logger named after the class's full name, used by the loading constructor to
        /// record failures.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BaselineFinancialProgress).FullName);

        #endregion //Declarations
    }//End of class BaselineFinancialProgress
}//End of namespace Zenlavo.BusinessLogic.OrderEntry
