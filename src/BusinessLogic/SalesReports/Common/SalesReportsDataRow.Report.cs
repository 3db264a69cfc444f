/*
 * Holds one flat row of the sales report: the invoice header, its job cost figures, one order line
 * and the inventory record that line points to. The reader constructor reads columns by position,
 * so it depends on the column order of the sales query built in SalesReportsGenerator. The empty
 * constructor gives a row of zeros, empty strings and minimum dates. On the way in, store numbers,
 * job type numbers and line status text are turned into display values.
 */
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.SalesReports.Common
{
    /// <summary>
    /// One instance per result row of the sales query; because order lines are left-joined to the
    /// header, a header with three lines gives three rows that repeat the same header fields.
    /// </summary>
    public class SalesReportsDataRow
    {
        // Base fields
        public double Balance { get; set; }
        public double CC_Tax { get; set; }
        public double CommSplitPerc { get; set; }
        public string Control_Num { get; set; }
        public string Cust_Addr1 { get; set; }
        public string Cust_City { get; set; }
        public string Cust_Name { get; set; }
        public string Cust_State { get; set; }
        public string Cust_Zip { get; set; }
        public int CustSeqNum { get; set; } // 10
        /// <summary>
        /// Del_Date, Inv_Date, MeasureDate and Prom_Date are read as strings and converted through
        /// Date.DateFromString.
        /// </summary>
        public Date Del_Date { get; set; }
        public double Grand_Inv_Total { get; set; }
        /// <summary>
        /// Holds the text from Store.GetStoreDisplay for the install store number, not the number
        /// itself; Store below works the same way.
        /// </summary>
        public string InstallStore { get; set; }
        public Date Inv_Date { get; set; }
        public string Inv_Num { get; set; }
        public string Inv_Type { get; set; }
        public string Job_City { get; set; }
        public string Job_Name { get; set; }
        public string Job_State { get; set; }
        /// <summary>
        /// Holds the full customer type name from JobType.GetCustomerTypeFullName, not the integer
        /// stored in the column.
        /// </summary>
        public string Job_Type { get; set; } // 20
        public string Job_Zip { get; set; }
        public string JobAddr1 { get; set; }
        public string JobNumber { get; set; }
        public double Labor { get; set; }
        public double Mat_Only { get; set; }
        public Date MeasureDate { get; set; }
        public double MiscCharge { get; set; }
        public double MiscTax { get; set; }
        public Date Prom_Date { get; set; }
        public string Salesman1 { get; set; } // 30
        public string Salesman2 { get; set; }
        public int SeqNum { get; set; }
        public string Store { get; set; }
        public double Tot_Pay { get; set; }

        // From JobCost
        public double ExtraLaborCost { get; set; }
        public double FreightCost { get; set; }
        public double InstSvcCharge { get; set; }
        /// <summary>
        /// The JobCost Load; the order line's own Load is kept separately in Line_Load.
        /// </summary>
        public double Load { get; set; }
        public double MatCharge { get; set; } // 40
        public double MatGrsCost { get; set; }
        /// <summary>
        /// JobCost's MiscCharge, kept apart from the header's MiscCharge because both tables have a
        /// column of that name; MiscTaxJC does the same for MiscTax.
        /// </summary>
        public double MiscChargeJC { get; set; }
        public double MiscOverHeadCost { get; set; }
        public double MiscTaxJC { get; set; }
        public double RegLaborCost { get; set; }
        public double SalesTax { get; set; }
        public double Tot_Sales { get; set; }
        public double UseTax { get; set; }

        // From CustLine
        public string Color { get; set; }
        public double Freight { get; set; } // 50
        public double Grs_Cost { get; set; }
        public int InTransit { get; set; }
        public int ItemSeqNum { get; set; }
        public int Line_Num { get; set; }
        public double Line_Tot { get; set; }
        public double Line_Load { get; set; }
        public double Overhead { get; set; }
        public string Pr_Code { get; set; }
        public double Price { get; set; }
        public double Qty { get; set; } // 60
        public string Roll_Item_Num { get; set; }
        /// <summary>
        /// Holds the name of the OrderLineStatus value parsed from the column, not the raw column
        /// text.
        /// </summary>
        public string Status { get; set; }
        public string Style { get; set; }
        public string Supplier { get; set; }
        public string Units { get; set; }
        public double Width { get; set; }

        // From RollInventory or ItemInventory
        public string Collection { get; set; } // 67
        public string InvColor { get; set; }
        public double InvGrs_Cost { get; set; }
        public string Manf { get; set; }
        public string PrivCollection { get; set; }
        public string PrivLabelCo { get; set; }
        /// <summary>
        /// For lines whose product code gives inventory type 'R' this is the roll's Beg_Length; for
        /// other lines it is the item's Qty_Rcvd.
        /// </summary>
        public double Qty_Rcvd { get; set; }
        public string InvStyle { get; set; }

        /// <summary>
        /// Strings start as "" and dates as Date.MinZenlavoDate, so a row built this way never
        /// holds null strings or dates.
        /// </summary>
        public SalesReportsDataRow()
        {
            Balance = 0;
            CC_Tax = 0;
            CommSplitPerc = 0;
            Control_Num = "";
            Cust_Addr1 = "";
            Cust_City = "";
            Cust_Name = "";
            Cust_State = "";
            Cust_Zip = "";
            CustSeqNum = 0;
            Del_Date = Date.MinZenlavoDate;
            Grand_Inv_Total = 0;
            InstallStore = "";
            Inv_Date = Date.MinZenlavoDate;
            Inv_Num = "";
            Inv_Type = "";
            Job_City = "";
            Job_Name = "";
            Job_State = "";
            Job_Type = "";
            Job_Zip = "";
            JobAddr1 = "";
            JobNumber = "";
            Labor = 0;
            Mat_Only = 0;
            MeasureDate = Date.MinZenlavoDate;
            MiscCharge = 0;
            MiscTax = 0;
            Prom_Date = Date.MinZenlavoDate;
            Salesman1 = "";
            Salesman2 = "";
            SeqNum = 0;
            Store = "";
            Tot_Pay = 0;

            // MiscChargeJC and MiscTaxJC are not assigned here and keep the double default of 0.
            ExtraLaborCost = 0;
            FreightCost = 0;
            InstSvcCharge = 0;
            Load = 0;
            MatCharge = 0;
            MatGrsCost = 0;
            MiscCharge = 0;
            MiscOverHeadCost = 0;
            MiscTax = 0;
            RegLaborCost = 0;
            SalesTax = 0;
            Tot_Sales = 0;
            UseTax = 0;

            Color = "";
            Freight = 0;
            Grs_Cost = 0;
            InTransit = 0;
            ItemSeqNum = 0;
            Line_Num = 0;
            Line_Tot = 0;
            Line_Load = 0;
            Overhead = 0;
            Pr_Code = "";
            Price = 0;
            Qty = 0;
            Roll_Item_Num = "";
            Status = "";
            Style = "";
            Supplier = "";
            Units = "";
            Width = 0;

            Collection = "";
            InvColor = "";
            InvGrs_Cost = 0;
            Manf = "";
            PrivCollection = "";
            PrivLabelCo = "";
            Qty_Rcvd = 0;
            InvStyle = "";
        }

        /// <summary>
        /// Reads ordinals 0 to 72 in the order of HEADER_COLUMNS, JOBCOST_COLUMNS, LINE_COLUMNS and
        /// INV_COLUMNS; adding, removing or moving a column there needs the same change here.
        /// Header columns are not coalesced in the query, so a NULL in one of them makes the typed
        /// getter throw.
        /// </summary>
        public SalesReportsDataRow(SqlDataReader rs)
        {
            Balance = rs.GetDouble(0);
            CC_Tax = rs.GetDouble(1);
            CommSplitPerc = rs.GetDouble(2);
            Control_Num = rs.GetString(3);
            Cust_Addr1 = rs.GetString(4);
            Cust_City = rs.GetString(5);
            Cust_Name = rs.GetString(6);
            Cust_State = rs.GetString(7);
            Cust_Zip = rs.GetString(8);
            CustSeqNum = rs.GetInt32(9);
            Del_Date = Date.DateFromString(rs.GetString(10));
            Grand_Inv_Total = rs.GetDouble(11);
            // Column 12 is an integer store number that is turned into display text here.
            InstallStore = Zenlavo.Model.Common.Store.GetStoreDisplay(rs.GetInt32(12));
            Inv_Date = Date.DateFromString(rs.GetString(13));
            Inv_Num = rs.GetString(14);
            Inv_Type = rs.GetString(15);
            Job_City = rs.GetString(16);
            Job_Name = rs.GetString(17);
            Job_State = rs.GetString(18);
            // Column 19 is an integer turned into the full customer type name.
            Job_Type = JobType.GetCustomerTypeFullName(rs.GetInt32(19));
            Job_Zip = rs.GetString(20);
            JobAddr1 = rs.GetString(21);
            JobNumber = rs.GetString(22);
            Labor = rs.GetDouble(23);
            Mat_Only = rs.GetDouble(24);
            MeasureDate = Date.DateFromString(rs.GetString(25));
            MiscCharge = rs.GetDouble(26);
            MiscTax = rs.GetDouble(27);
            Prom_Date = Date.DateFromString(rs.GetString(28));
            Salesman1 = rs.GetString(29);
            Salesman2 = rs.GetString(30);
            SeqNum = rs.GetInt32(31);
            Store = Zenlavo.Model.Common.Store.GetStoreDisplay(rs.GetInt32(32));
            Tot_Pay = rs.GetDouble(33);

            // Ordinals 34 to 46 come from JobCost and are coalesced to 0, so a header with no
            // JobCost row reads zeros instead of throwing on DBNull.
            ExtraLaborCost = rs.GetDouble(34);
            FreightCost = rs.GetDouble(35);
            InstSvcCharge = rs.GetDouble(36);
            Load = rs.GetDouble(37);
            MatCharge = rs.GetDouble(38);
            MatGrsCost = rs.GetDouble(39);
            MiscChargeJC = rs.GetDouble(40);
            MiscOverHeadCost = rs.GetDouble(41);
            MiscTaxJC = rs.GetDouble(42);
            RegLaborCost = rs.GetDouble(43);
            SalesTax = rs.GetDouble(44);
            Tot_Sales = rs.GetDouble(45);
            UseTax = rs.GetDouble(46);

            // Ordinals 47 to 64 come from Custline and are coalesced, so a header with no lines
            // still yields one row with empty strings and zeros here.
            Color = rs.GetString(47);
            Freight = rs.GetDouble(48);
            Grs_Cost = rs.GetDouble(49);
            InTransit = rs.GetInt32(50);
            ItemSeqNum = rs.GetInt32(51);
            Line_Num = rs.GetInt32(52);
            Line_Tot = rs.GetDouble(53);
            // Reads C.[Load], the line's load, as opposed to the JobCost Load at ordinal 37.
            Line_Load = rs.GetDouble(54);
            Overhead = rs.GetDouble(55);
            Pr_Code = rs.GetString(56);
            Price = rs.GetDouble(57);
            Qty = rs.GetDouble(58);
            Roll_Item_Num = rs.GetString(59);
            // The status text is parsed into an OrderLineStatus and stored as that value's
            // ToString result.
            OrderLineStatus status = OrderLineStatusMethods.StringToOrderLineStatus(rs.GetString(60));
            Status = status.ToString();
            Style = rs.GetString(61);
            Supplier = rs.GetString(62);
            Units = rs.GetString(63);
            Width = rs.GetDouble(64);

            // Ordinals 65 to 72 are picked per line in INV_COLUMNS from either RollInventory or
            // ItemInventory.
            Collection = rs.GetString(65);
            InvColor = rs.GetString(66);
            InvGrs_Cost = rs.GetDouble(67);
            Manf = rs.GetString(68);
            PrivCollection = rs.GetString(69);
            PrivLabelCo = rs.GetString(70);
            // For roll-type lines this column carries RollInventory's Beg_Length.
            Qty_Rcvd = rs.GetDouble(71);
            InvStyle = rs.GetString(72);
        }
    }
}
