/*
 * Builds one row of the orders/quotes profit report from a SqlDataReader row plus several
 * follow-up queries against the order's line table. The constructor picks the line table from the
 * report type, then Init reads the header columns by ordinal and fills in the sale, cost, tax,
 * profit and margin figures. Undelivered orders get their costs by summing line rows and their use
 * tax from OrderTotaler. Delivered orders take stored figures from the row. Both paths then derive
 * material and installation profit, their percentages and total cost. The helper queries need
 * OrderNumber, OrderType and LineTable to be set first.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.BusinessLogic.SalesReports.Common;

namespace Zenlavo.BusinessLogic.SalesReports.OrdersQuotesProfitReport
{
    public class OrdersQuotesProfitHeaderRow
    {
        [JsonProperty]
        public string OrderNumber { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType OrderType { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public string ShipToName  { get; set; }

        [JsonProperty]
        public string Salesperson { get; set; }

        [JsonProperty]
        public string Salesperson2 { get; set; }

        [JsonProperty]
        public double CommissionSplitPercent { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public string CustomerType { get; set; }

        [JsonProperty]
        public string JobInfo { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveredDate { get; set; }  /* If this is NULL, the order has not yet been delivered. */

        /* Profit and Assets Info */
        [JsonProperty]
        public double MaterialSale { get; set; }

        [JsonProperty]
        public double MaterialCost { get; set; }

        [JsonProperty]
        public double MaterialProfit { get; set; }

        [JsonProperty]
        public double MaterialGrossProfitPercent { get; set; }

        [JsonProperty]
        public double InstallationSale { get; set; }

        [JsonProperty]
        public double InstallationCost { get; set; }

        [JsonProperty]
        public double InstallationProfit { get; set; }

        [JsonProperty]
        public double InstallationGrossProfitPercent { get; set; }

        [JsonProperty]
        public double SalesTax { get; set; }

        [JsonProperty]
        public double MiscTax { get; set; }

        [JsonProperty]
        public double MiscCharges { get; set; }

        [JsonProperty]
        public double ReferralFee { get; set; }

        [JsonProperty]
        public double Freight { get; set; }

        [JsonProperty]
        public double Overhead { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public double UseTaxAmount { get; set; }

        [JsonProperty]
        public double NetSale { get; set; }

        [JsonProperty]
        public double NetCost { get; set; }

        [JsonProperty]
        public double GrossSale { get; set; }

        [JsonProperty]
        public double GrossProfit { get; set; }

        [JsonProperty]
        public double GrossProfitPercent { get; set; }

        [JsonProperty]
        public double OrderTotal { get; set; }

        [JsonProperty]
        public double TotalCost { get; set; }

        [JsonProperty]
        public double BalanceDue { get; set; }

        [JsonProperty]
        public bool HasZeroCostLines { get; set; }

        [JsonProperty]
        public bool IsDeliveredOrder { get; set; }  /* Shortcut referencing DeliveredDate != null. */

        [JsonProperty]
        public string BillGroupDescription { get; set; }

        [JsonProperty]
        public int BillGroupHeaderSeqNum { get; set; }

        [JsonProperty]
        public string OriginalQuoteNumber { get; set; }

        [JsonProperty]
        public string SubQuote { get; set; }

        /* ------------------------------------------------------ Json Ignored ------------------------------------------------------ */

        [JsonIgnore]
        public bool IsAmountSplit { get; set; }

        /// <summary>
        /// Feeds NetCost for undelivered orders. For delivered ones it is the unrounded sum of
        /// material and installation cost.
        /// </summary>
        [JsonIgnore]
        public double GrossCost { get; set; }

        [JsonIgnore]
        public ReportType ReportType { get; set; }

        /// <summary>
        /// Created by the reader constructor and used only to compute use tax for undelivered
        /// orders; the parameterless constructor leaves it null.
        /// </summary>
        [JsonIgnore]
        public OrderTotaler OrderTotaler { get; set; }

        /// <summary>
        /// City, State and Zip are read from the row and passed to the use-tax calculation; they
        /// are not serialized.
        /// </summary>
        [JsonIgnore]
        public string City { get; set; }

        [JsonIgnore]
        public string State { get; set; }

        [JsonIgnore]
        public string Zip { get; set; }

        [JsonIgnore]
        public bool HasService { get; set; }

        [JsonIgnore]
        public double UseLineTaxMatCostTotal { get; set; }

        /// <summary>
        /// Table name spliced into the SQL text of the helper queries: dbo.[CustLine] for orders,
        /// dbo.[EstLine] for any other report type.
        /// </summary>
        [JsonIgnore]
        public string LineTable { get; set; }
        /* -------------------------------------------------------------------------------------------------------------------------- */

        public OrdersQuotesProfitHeaderRow()
        {
            // Every figure starts at zero, OrderTotaler stays null and LineTable stays empty;
            // nothing is read or queried here.
            OrderNumber            = "";
            OrderType              = InvoiceType.OriginalInvoice;
            OrderDate              = null;
            CustomerName           = "";
            ShipToName             = "";
            Salesperson            = "";
            Salesperson2           = "";
            CommissionSplitPercent = 0.0;
            Store                  = 0;
            CustomerType           = "";
            JobInfo                = "";
            DeliveredDate          = null;
            MaterialSale           = 0.0;
            MaterialCost           = 0.0;
            MaterialProfit         = 0.0;
            MaterialGrossProfitPercent = 0.0;
            InstallationSale       = 0.0;
            InstallationCost       = 0.0;
            InstallationProfit     = 0.0;
            InstallationGrossProfitPercent = 0.0;
            SalesTax               = 0.0;
            MiscTax                = 0.0;
            MiscCharges            = 0.0;
            ReferralFee            = 0.0;
            Freight                = 0.0;
            Overhead               = 0.0;
            Load                   = 0.0;
            UseTaxAmount           = 0.0;
            NetSale                = 0.0;
            NetCost                = 0.0;
            GrossSale              = 0.0;
            GrossProfit            = 0.0;
            GrossProfitPercent     = 0.0;
            OrderTotal             = 0.0;
            TotalCost              = 0.0;
            BalanceDue             = 0.0;
            HasZeroCostLines       = false;
            IsDeliveredOrder       = false;
            BillGroupDescription   = "";
            BillGroupHeaderSeqNum  = 0;
            OriginalQuoteNumber    = "";
            SubQuote               = "";
            IsAmountSplit          = false;
            GrossCost              = 0.0;
            ReportType             = ReportType.Order;
            OrderTotaler           = null;
            City                   = "";
            State                  = "";
            Zip                    = "";
            HasService             = false;
            UseLineTaxMatCostTotal = 0.0;
            LineTable              = "";
        }

        public OrdersQuotesProfitHeaderRow(SqlDataReader rs, ReportType rt)
        {
            // OrderTotaler, ReportType and LineTable must be in place before Init, because Init
            // branches on the report type and its helper queries build their SQL from LineTable.
            OrderTotaler = new OrderTotaler();
            ReportType = rt;

            if (ReportType == ReportType.Order)
                LineTable = "dbo.[CustLine]";
            else
                LineTable = "dbo.[EstLine]";

            Init(rs);
        }

        public void Init(SqlDataReader rs)
        {
            // OrderNumber is read first because every helper query filters on it.
            OrderNumber = rs.GetString(00);
            
            // Quotes are always typed Quote, while orders take their type from column 44. The
            // resulting type is sent as the invoice type string in each line query, so it must be
            // set before those queries run.
            if (ReportType == ReportType.Quote)
                OrderType = InvoiceType.Quote;
            else
                OrderType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(44));
            
            OrderDate              = Date.DateFromString(rs.GetString(01));
            CustomerName           = rs.GetString(02);
            ShipToName             = rs.GetString(03);
            Salesperson            = rs.GetString(04);
            Salesperson2           = rs.GetString(05);
            // Column 45 is read out of sequence, so the select list must supply at least 46
            // columns.
            CommissionSplitPercent = rs.GetDouble(45);
            Store                  = rs.GetInt32(06);
            // The customer type arrives as a number and is stored as the full name that JobType
            // returns for it.
            CustomerType           = Zenlavo.Model.Common.JobType.GetCustomerTypeFullName(rs.GetInt32(07));
            JobInfo                = rs.GetString(08);
            // This value decides the branch below: null takes the undelivered path, anything else
            // the delivered one.
            DeliveredDate          = Date.DateFromString(rs.GetString(09));
            City                   = rs.GetString(10);
            State                  = rs.GetString(11);
            Zip                    = rs.GetString(12);
            ReferralFee            = MathHelper.Round(rs.GetDouble(28), 2);
            BillGroupHeaderSeqNum  = rs.GetInt32(42);
            BillGroupDescription   = rs.GetString(43);

            // Only orders carry an original quote number, read from column 20; quotes show N/A.
            // The reverse holds for SubQuote, which is read as a byte from column 21 for quotes.
            if (ReportType == ReportType.Order)
                OriginalQuoteNumber = rs.GetString(20);
            else
                OriginalQuoteNumber = "N/A";

            if (ReportType == ReportType.Order)
                SubQuote = "N/A";
            else
                SubQuote = rs.GetByte(21).ToString();

            // OrderTotal has to be read before the delivered branch, which derives GrossProfit
            // from it.
            BalanceDue             = MathHelper.Round(rs.GetDouble(19), 2);
            OrderTotal             = MathHelper.Round(rs.GetDouble(18), 2);
            // Runs a line-table query, so OrderNumber, OrderType and LineTable must already be
            // set.
            HasZeroCostLines       = FindZeroCostLine();

            // Undelivered: material and installation cost are summed from the line rows now, and
            // use tax is calculated. Sales, taxes and the freight, load and overhead charges come
            // from columns 13 to 27.
            if (DeliveredDate == null) // Not yet delivered.
            {
                IsDeliveredOrder       = false;
                // Type 0 sums lines whose product code is below the StartServiceProductCodes
                // threshold; type 1 sums lines at or above it.
                MaterialCost           = MathHelper.Round(GetLineCost(0), 2);
                InstallationCost       = MathHelper.Round(GetLineCost(1), 2);
                MaterialSale           = MathHelper.Round(rs.GetDouble(13), 2);
                InstallationSale       = MathHelper.Round(rs.GetDouble(14), 2);
                Freight                = MathHelper.Round(rs.GetDouble(22), 2);
                Overhead               = MathHelper.Round(rs.GetDouble(23), 2);
                Load                   = MathHelper.Round(rs.GetDouble(24), 2);
                GrossCost              = MathHelper.Round(rs.GetDouble(25), 2);
                // HasService, UseLineTaxMatCostTotal and MaterialCost must all be set before
                // CalcUseTax receives them.
                HasService             = HasServiceLines();
                UseLineTaxMatCostTotal = GetUseTaxMatCostTotal();
                UseTaxAmount           = OrderTotaler.CalcUseTax(Store, City, State, Zip, HasService, MaterialCost, UseLineTaxMatCostTotal);
                SalesTax               = rs.GetDouble(15);
                MiscTax                = rs.GetDouble(16);
                MiscCharges            = rs.GetDouble(17);
                // NetSale itself is not rounded. MaterialSale and InstallationSale were rounded
                // above, but MiscCharges was not.
                NetSale                = MaterialSale + InstallationSale + MiscCharges;
                NetCost                = MathHelper.Round(Freight + Load + Overhead + GrossCost, 2);
                // Gross profit and its percent are taken from the row as given, not derived here
                // as in the delivered branch.
                GrossProfit            = MathHelper.Round(rs.GetDouble(26), 2);
                GrossProfitPercent     = MathHelper.Round(rs.GetDouble(27), 2);
                // GetGrossSale adds MiscCharges, so it must run after MiscCharges is read above.
                GrossSale              = MathHelper.Round(GetGrossSale(), 2);
            }
            else // Delivered.
            {
                // Delivered: every cost, tax and sale figure comes from stored columns 29 to 41
                // instead of from line queries.
                IsDeliveredOrder       = true;
                MaterialCost           = MathHelper.Round(rs.GetDouble(30), 2);
                // Installation cost combines two columns, 32 and 33, before rounding.
                InstallationCost       = MathHelper.Round(rs.GetDouble(32) + rs.GetDouble(33), 2);
                MaterialSale           = MathHelper.Round(rs.GetDouble(29), 2);
                InstallationSale       = MathHelper.Round(rs.GetDouble(31), 2);
                Freight                = MathHelper.Round(rs.GetDouble(35), 2);
                Load                   = MathHelper.Round(rs.GetDouble(36), 2);
                Overhead               = MathHelper.Round(rs.GetDouble(37), 2);
                GrossCost              = MaterialCost + InstallationCost;
                UseTaxAmount           = rs.GetDouble(38);
                SalesTax               = rs.GetDouble(40);
                MiscTax                = rs.GetDouble(41);
                MiscCharges            = rs.GetDouble(34);
                NetSale                = MaterialSale + InstallationSale + MiscCharges;
                NetCost                = MathHelper.Round(MaterialCost + InstallationCost + Freight + Load + Overhead, 2);
                // Profit is order total minus net cost. For example, OrderTotal 1000 and NetCost
                // 750 give GrossProfit 250 and GrossProfitPercent 25.
                GrossProfit            = MathHelper.Round(OrderTotal - NetCost, 2);

                // The zero check keeps an order with a zero total from dividing by zero and
                // reports 0 percent instead.
                if (OrderTotal != 0.0)
                    GrossProfitPercent = MathHelper.Round((GrossProfit / OrderTotal) * 100.0, 2);
                else
                    GrossProfitPercent = 0.0;

                GrossSale              = MathHelper.Round(rs.GetDouble(39), 2);
            }

            // Both paths share this margin math. For example, MaterialSale 500 and MaterialCost
            // 350 give MaterialProfit 150 and MaterialGrossProfitPercent 30; a zero sale yields 0
            // percent instead of a division by zero.
            MaterialProfit = MathHelper.Round(MaterialSale - MaterialCost, 2);

            if (MaterialSale != 0.0)
                MaterialGrossProfitPercent = MathHelper.Round((MaterialProfit / MaterialSale) * 100.0, 2);
            else
                MaterialGrossProfitPercent = 0.0;

            InstallationProfit = MathHelper.Round(InstallationSale - InstallationCost, 2);

            if (InstallationSale != 0.0)
                InstallationGrossProfitPercent = MathHelper.Round((InstallationProfit / InstallationSale) * 100.0, 2);
            else
                InstallationGrossProfitPercent = 0.0;

            // Total cost adds use tax to net cost without a final rounding.
            TotalCost = NetCost + UseTaxAmount;
        }

        /// <summary>
        /// Sums extended gross cost over this order's lines on one side of the
        /// StartServiceProductCodes threshold. Coalesce returns 0 when no lines match, so the cast
        /// always receives a number.
        /// </summary>
        private double GetLineCost(int type)
        {
            double        cost = 0.0;
            string        szCondition;
            string        szSql;

            if (type == 0)
            {
                szCondition = "<";

                // The SquareFootCalculations setting switches the material sum to the alternate
                // expression; the installation sum never changes.
                if(DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations == true)
                    szSql = "SELECT Coalesce(Sum((Grs_Cost/9)*(Qty*9)),0) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3 AND [Pr_Code] @P4";
                else
                    szSql = "SELECT Coalesce(Sum(Grs_Cost*Qty),0) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3 AND [Pr_Code] @P4";
            }
            else
            {
                szCondition = ">=";
                szSql = "SELECT Coalesce(Sum(Grs_Cost*Qty),0) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3 AND [Pr_Code] @P4";
            }

            // Table names cannot be bound as SQL parameters, so LineTable is spliced into the
            // text. The comparison operator is inserted the same way, between [Pr_Code] and @P4.
            szSql = szSql.Replace("@P1", LineTable);
            szSql = szSql.Replace("[Pr_Code] @P4", "[Pr_Code] " + szCondition + " @P4");

            using (SqlCommand myQuery2 = DbLogon.SqlCommand)
            {
                myQuery2.CommandText = szSql;
                SqlHelper.AddWithValue(myQuery2, "@P2", OrderNumber);
                SqlHelper.AddWithValue(myQuery2, "@P3", InvoiceTypeMethods.GetInvoiceTypeString(OrderType));
                // The service product code threshold is converted to a string before it is bound
                // as @P4.
                SqlHelper.AddWithValue(myQuery2, "@P4", DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString());
                cost = (double)myQuery2.ExecuteScalar();
            }

            return cost;
        }

        /// <summary>
        /// Counts the order's lines at or above the service product code threshold and reports true
        /// when there is at least one.
        /// </summary>
        private bool HasServiceLines()
        {
            bool hasServices = false;

            string szSql = "SELECT Count(*) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3 AND [Pr_Code] >= @P4";
            szSql = szSql.Replace("@P1", LineTable);

            using (SqlCommand myQuery2 = DbLogon.SqlCommand)
            {
                myQuery2.CommandText = szSql;
                SqlHelper.AddWithValue(myQuery2, "@P2", OrderNumber);
                SqlHelper.AddWithValue(myQuery2, "@P3", InvoiceTypeMethods.GetInvoiceTypeString(OrderType));
                SqlHelper.AddWithValue(myQuery2, "@P4", DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString());
                int cnt = (int)myQuery2.ExecuteScalar();

                if (cnt > 0)
                    hasServices = true;
            }

            return hasServices;
        }

        /// <summary>
        /// Uses the same material-side sum as GetLineCost(0), restricted to lines flagged
        /// UseTaxLine = 1. This total feeds the use-tax calculation.
        /// </summary>
        private double GetUseTaxMatCostTotal()
        {
            double taxMat = 0.0;
            string szSql;

            if (DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations == true)
                szSql = "SELECT Coalesce(Sum((Grs_Cost/9)*(Qty*9)),0) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3 AND [Pr_Code] < @P4 AND [UseTaxLine] = 1";
            else
                szSql = "SELECT Coalesce(Sum(Grs_Cost*Qty),0) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3 AND [Pr_Code] < @P4 AND [UseTaxLine] = 1";

            using (SqlCommand myQuery2 = DbLogon.SqlCommand)
            {
                myQuery2.CommandText = szSql.Replace("@P1", LineTable);
                SqlHelper.AddWithValue(myQuery2, "@P2", OrderNumber);
                SqlHelper.AddWithValue(myQuery2, "@P3", InvoiceTypeMethods.GetInvoiceTypeString(OrderType));
                SqlHelper.AddWithValue(myQuery2, "@P4", DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString());
                taxMat = (double)myQuery2.ExecuteScalar();
            }

            return taxMat;
        }

        private double GetGrossSale()
        {
            double sale = 0.0;
            string szSql = "SELECT Coalesce(Sum(Line_Tot),0) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3";

            szSql = szSql.Replace("@P1", LineTable);

            using (SqlCommand myQuery2 = DbLogon.SqlCommand)
            {
                myQuery2.CommandText = szSql;
                SqlHelper.AddWithValue(myQuery2, "@P2", OrderNumber);
                SqlHelper.AddWithValue(myQuery2, "@P3", InvoiceTypeMethods.GetInvoiceTypeString(OrderType));
                sale = (double)myQuery2.ExecuteScalar();
            }

            sale = sale + MiscCharges + GetTotalAddOnsAndCreditMemos();

            return sale;
        }

        private double GetTotalAddOnsAndCreditMemos()
        {
            double sum = 0.0;

            using (SqlCommand myQuery2 = DbLogon.SqlCommand)
            {
                // When no rows match, the sums are null, so their addition is null and Coalesce
                // turns the result into 0.
                myQuery2.CommandText = "SELECT Coalesce(Sum([Mat_Only]) + Sum([Labor]) + Sum([MiscCharge]),0) From dbo.[Header] Where [Inv_Num] = @P1 AND [Inv_Type] = 'A'";
                SqlHelper.AddWithValue(myQuery2, "@P1", OrderNumber);
                sum = (double)myQuery2.ExecuteScalar();

                myQuery2.CommandText = "SELECT Coalesce(Sum([Mat_Only]) + Sum([Labor]) + Sum([MiscCharge]),0) From dbo.[Header] Where [Inv_Num] = @P1 AND [Inv_Type] = 'C'";
                sum -= (double)myQuery2.ExecuteScalar();
            }

            return sum;
        }

        /// <summary>
        /// Counts lines whose gross cost is under 0.1, so both near-zero and negative costs set the
        /// flag.
        /// </summary>
        private bool FindZeroCostLine()
        {
            bool hasZero = false;
            int count = 0;

            string szSql = "SELECT Count(*) From @P1 Where [Inv_Num] = @P2 AND [Inv_Type] = @P3 AND [Grs_Cost] < 0.1";
            szSql = szSql.Replace("@P1", LineTable);

            using (SqlCommand myQuery2 = DbLogon.SqlCommand)
            {
                myQuery2.CommandText = szSql;
                SqlHelper.AddWithValue(myQuery2, "@P2", OrderNumber);
                SqlHelper.AddWithValue(myQuery2, "@P3", InvoiceTypeMethods.GetInvoiceTypeString(OrderType));
                count = (int)myQuery2.ExecuteScalar();
            }
            
            if (count > 0)
                hasZero = true;

            return hasZero;
        }
    }
}
