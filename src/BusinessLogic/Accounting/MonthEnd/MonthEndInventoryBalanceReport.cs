/*
 * Builds the month-end inventory balance report from six sections and writes its rows to CSV.
 * GetDataRow reuses one find object, setting ReportSelection to each section in turn and calling
 * Find. Find has find.BuildFilter write that section's SQL into a fresh command and turns each row
 * into a report object. For the partially billed section, Find also calls IsFinalBilled for every
 * row and keeps only rows whose group still has a header with a blank Del_Date. The reader
 * constructor converts cost, units and quantities for display and recomputes quantity and value
 * for the roll and order-line sections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using static Zenlavo.Utility.UnitQuantityConversionHelper;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    /// <summary>
    /// One row of one report section; ReportSelection records which section it came from.
    /// </summary>
    [JsonObject]
    public class MonthEndInventoryBalanceReport : ICSVWriter
    {
        /// <summary>
        /// Strings start empty, numbers at zero and dates null, so fields that a section never sets
        /// still write as blank or 0.
        /// </summary>
        [JsonConstructor]
        private MonthEndInventoryBalanceReport()
        {
            this.ReportSelection = MEIBRType.UnKnown;
            this.Store = "";
            this.Sort3 = "";
            this.StoreCaptionLong = "";
            this.StoreCaptionShort = "";
            this.SystemRefNum = 0;
            this.ProductCode = "";
            this.InventoryNumber = "";
            this.ItemSeqNum = 0;
            this.Manufacturer = "";
            this.Supplier = "";
            this.PrivateSupplier = "";
            this.StyleItem = "";
            this.ColorDescription = "";
            this.DateReceived = null;
            this.InvoiceDate = null;
            this.InvoiceNumber = "";
            this.LineNumber = 0;
            this.Width = 0.0;
            this.QuantityReceived = 0.0;
            this.QuantityUsed = 0.0;
            this.QuantityReserved = 0.0;
            this.QuantityAvailable = 0.0;
            this.GrossCost = 0.0;
            this.UnitPrice = 0.0;
            this.LadingNumber = "";
            this.SerialNumber = "";
            this.InventoryLot = "";
            this.Location = "";
            this.Sidemark = "";
            this.PONumber = "";
            this.Units = "";
            this.PhysicalAvailable = 0.0;
            this.GrossValue = 0.0;
            this.BeginningLength = 0.0;
            this.CurrentLength = 0.0;
            this.AmountAvailable = 0.0;
            this.OrderLineQuantity = 0;
            this.OrderLineTotalCost = 0.0;
            this.OrderLineTotal = 0.0;
        }

        /// <summary>
        /// Reads by ordinal, so indexes must match the section SQL that the find builds. Column 3
        /// is the store number, resolved once for the long caption and once for the short one, and
        /// Store copies the long caption. Column 18 is used as QuantityReceived and, for roll
        /// sections, also as BeginningLength.
        /// </summary>
        private MonthEndInventoryBalanceReport(SqlDataReader rs, Dictionary<int, StoreDisplay> storeResolver, bool combineStores)
            : this()
        {
            // Column 0 holds the section name, which the helper maps back to the enum that drives
            // the branches below.
            this.ReportSelection = MEIBRTypeHelper.Get(rs.GetString(0));
            this.StoreCaptionLong = StoreResolver.ResolveDisplayStore(rs.GetInt32(3), storeResolver, combineStores).StoreCaptionLong;
            this.StoreCaptionShort = StoreResolver.ResolveDisplayStore(rs.GetInt32(3), storeResolver, combineStores).StoreCaptionShort;
            this.Store = this.StoreCaptionLong;
            this.Sort3 = rs.GetString(2);
            this.SystemRefNum = rs.GetInt32(4);
            this.ProductCode = rs.GetString(5);
            this.InventoryNumber = rs.GetString(6);
            this.ItemSeqNum = rs.GetInt32(7);
            this.Manufacturer = rs.GetString(8);
            this.Supplier = rs.GetString(9);
            this.PrivateSupplier = rs.GetString(10);
            this.StyleItem = rs.GetString(11);
            this.ColorDescription = rs.GetString(12);
            this.DateReceived = Date.DateFromString(rs.GetString(13));
            this.InvoiceDate = Date.DateFromString(rs.GetString(14));
            this.InvoiceNumber = rs.GetString(15);
            this.LineNumber = rs.GetInt32(16);
            this.Width = GetWidth(rs.GetDouble(17));
            this.QuantityReceived = rs.GetDouble(18);
            this.QuantityUsed = rs.GetDouble(19);
            this.QuantityReserved = rs.GetDouble(20);
            this.QuantityAvailable = rs.GetDouble(21);
            // GrossCost is converted to its display form by product code before the roll and
            // order-line blocks below multiply by it.
            this.GrossCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, rs.GetDouble(22));
            this.UnitPrice = rs.GetDouble(24);
            this.LadingNumber = rs.GetString(25);
            this.SerialNumber = rs.GetString(26);
            this.InventoryLot = rs.GetString(27);
            this.Location = rs.GetString(28);
            this.Sidemark = rs.GetString(29);
            this.PONumber = rs.GetString(30);
            this.Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(this.ProductCode, rs.GetString(31));
            this.PhysicalAvailable = rs.GetDouble(32);
            this.GrossValue = rs.GetDouble(33);
            // For the two roll sections, GrossValue from column 33 is replaced. conversionFactor
            // is 9 unless SquareFootCalculations is set. Each quantity is length times Width over
            // the factor, rounded to two places, then passed to ClosestInch. For example, length
            // 30, width 12 and factor 9 give 40.00 before ClosestInch.
            if (this.ReportSelection == MEIBRType.RollInventoryValue || this.ReportSelection == MEIBRType.RollUncostedSection)
            {
                double conversionFactor = 1;
                if (!DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations)
                    conversionFactor = 9;
                this.BeginningLength = rs.GetDouble(18);
                this.AmountAvailable = this.PhysicalAvailable;
                this.CurrentLength = this.PhysicalAvailable;
                double currentQuantityAvailable = UnitQuantityConversionHelper.ClosestInch(MathHelper.Round((this.CurrentLength * this.Width / conversionFactor), 2));
                double beginningQuantityAvailable = UnitQuantityConversionHelper.ClosestInch(MathHelper.Round((this.BeginningLength * this.Width / conversionFactor), 2));
                // RollInventoryValue uses the current length, taken from PhysicalAvailable, while
                // RollUncostedSection uses the beginning length from column 18.
                if (this.ReportSelection == MEIBRType.RollInventoryValue)
                    this.QuantityAvailable = currentQuantityAvailable;
                else
                    if (this.ReportSelection == MEIBRType.RollUncostedSection)
                    this.QuantityAvailable = beginningQuantityAvailable;
                // For example, a QuantityAvailable of 40 at a GrossCost of 2.50 gives a GrossValue
                // of 100.00.
                this.GrossValue = MathHelper.Round(this.QuantityAvailable * this.GrossCost, 2);
            }

            // Cut delivered and partially billed rows turn column 18 into a display quantity by
            // product code. With quantity 3.456 and GrossCost 10, OrderLineQuantity is 3.46 and
            // GrossValue is 34.56, taken from the unrounded quantity. OrderLineTotalCost is 34.6,
            // taken from the rounded quantity and not rounded itself. Item value and item uncosted
            // rows skip both blocks and keep columns 21 and 33 as read.
            if (this.ReportSelection == MEIBRType.CutDeliveredSection || this.ReportSelection == MEIBRType.PercentPartialBilled)
            {
                double quantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(this.ProductCode, this.QuantityReceived);
                this.OrderLineQuantity = MathHelper.Round(quantity, 2);
                this.GrossValue = MathHelper.Round(this.GrossCost * quantity, 2);
                this.OrderLineTotalCost = (this.OrderLineQuantity) * GrossCost;
            }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), MEIBRType.UnKnown)]
        public MEIBRType ReportSelection { get; set; }

        [JsonProperty]
        public String Store { get; private set; }

        [JsonProperty]
        public String Sort3 { get; private set; }

        [JsonProperty]
        public String StoreCaptionLong { get; private set; }

        [JsonProperty]
        public String StoreCaptionShort { get; set; }

        [JsonProperty]
        public Int32 SystemRefNum { get; private set; }  
        [JsonProperty]
        public String ProductCode { get; private set; }
        [JsonProperty]
        public String InventoryNumber { get; private set; }
        [JsonProperty]
        public Int32 ItemSeqNum { get; private set; }

        [JsonProperty]
        public String Manufacturer { get; private set; }

        [JsonProperty]
        public String Supplier { get; private set; }

        [JsonProperty]
        public String PrivateSupplier { get; private set; }

        [JsonProperty]
        public String StyleItem { get; private set; }

        [JsonProperty]
        public String ColorDescription { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateReceived { get; private set; }

        [JsonProperty]
        public Date InvoiceDate { get; private set; }

        [JsonProperty]
        public String InvoiceNumber { get; private set; }

        [JsonProperty]
        public Int32 LineNumber { get; private set; }

        [JsonProperty]
        public Double Width { get; set; }

        [JsonProperty]
        public Double QuantityReceived { get; private set; }

        [JsonProperty]
        public Double QuantityUsed { get; private set; }

        [JsonProperty]
        public Double QuantityReserved { get; private set; }

        [JsonProperty]
        public Double QuantityAvailable { get; private set; }

        [JsonProperty]
        public Double GrossCost { get; private set; }

        [JsonProperty]
        public Double UnitPrice { get; private set; }

        [JsonProperty]
        public String LadingNumber { get; private set; }

        [JsonProperty]
        public String SerialNumber { get; private set; }

        [JsonProperty]
        public String InventoryLot { get; private set; }

        [JsonProperty]
        public String Location { get; private set; }

        [JsonProperty]
        public String Sidemark { get; private set; }

        [JsonProperty]
        public String PONumber { get; private set; }

        [JsonProperty]
        public String Units { get; private set; }

        [JsonProperty]
        public Double PhysicalAvailable { get; private set; }

        [JsonProperty]
        public Double GrossValue { get; private set; }

        [JsonProperty]
        public Double BeginningLength { get; private set; }

        [JsonProperty]
        public Double CurrentLength { get; private set; }

        [JsonProperty]
        public Double AmountAvailable { get; private set; }

        [JsonProperty]
        public Double OrderLineQuantity { get; private set; }

        [JsonProperty]
        public Double OrderLineTotalCost { get; private set; }

        [JsonProperty]
        public Double OrderLineTotal { get; private set; }

        /// <summary>
        /// Calls Find six times in a fixed order: roll value, item value, cut delivered, roll
        /// uncosted, item uncosted and partially billed. Rows are appended in that order, and each
        /// section keeps its query order. The caller's find is changed: ReportSelection is left at
        /// PercentPartialBilled, and find.SqlCommand refers to the last, already disposed command.
        /// Any exception from Find propagates, so no partial report is returned.
        /// </summary>
        public static List<MonthEndInventoryBalanceReport> GetDataRow(MonthEndInventoryBalanceReportFind find)
        {
            List<MonthEndInventoryBalanceReport> monthEndInventoryBalanceReports = new List<MonthEndInventoryBalanceReport>();
            find.ReportSelection = MEIBRType.RollInventoryValue;
            // The first section's list becomes the result list that every later section is
            // appended to.
            monthEndInventoryBalanceReports = Find(find);
            List<MonthEndInventoryBalanceReport> itemInventoryValue = new List<MonthEndInventoryBalanceReport>();
            find.ReportSelection = MEIBRType.ItemInventoryValue;
            itemInventoryValue = Find(find);
            if(itemInventoryValue != null)
                monthEndInventoryBalanceReports.AddRange(itemInventoryValue);

            List<MonthEndInventoryBalanceReport> cutDeliveredSection = new List<MonthEndInventoryBalanceReport>();
            find.ReportSelection = MEIBRType.CutDeliveredSection;
            cutDeliveredSection = Find(find);
            if(cutDeliveredSection != null)
                monthEndInventoryBalanceReports.AddRange(cutDeliveredSection);
           
            List<MonthEndInventoryBalanceReport> rollUncostedSection = new List<MonthEndInventoryBalanceReport>();
            find.ReportSelection = MEIBRType.RollUncostedSection;
            rollUncostedSection = Find(find);
            if(rollUncostedSection != null)
                monthEndInventoryBalanceReports.AddRange(rollUncostedSection);
           
            List<MonthEndInventoryBalanceReport> itemUncostedSection = new List<MonthEndInventoryBalanceReport>();
            find.ReportSelection = MEIBRType.ItemUncostedSection;
            itemUncostedSection = Find(find);
            if(itemUncostedSection != null)
                monthEndInventoryBalanceReports.AddRange(itemUncostedSection);

            List<MonthEndInventoryBalanceReport> percentPartialBilled = new List<MonthEndInventoryBalanceReport>();
            find.ReportSelection = MEIBRType.PercentPartialBilled;
            percentPartialBilled = Find(find);
            monthEndInventoryBalanceReports.AddRange(percentPartialBilled);

            return monthEndInventoryBalanceReports;
        }

        /// <summary>
        /// Runs the query for the section set in find.ReportSelection. Any exception is passed on
        /// to the caller, so a failed section is not taken for a section with no rows.
        /// </summary>
        public static List<MonthEndInventoryBalanceReport> Find(MonthEndInventoryBalanceReportFind find)
        {
            List<MonthEndInventoryBalanceReport> monthEndInventoryBalanceReports = new List<MonthEndInventoryBalanceReport>();

            try
            {
                // Each call creates a new command and stores it in find.SqlCommand so BuildFilter
                // can write the section's SQL into it; the using disposes it at the end.
                using (SqlCommand sqlCommand = find.SqlCommand = DbLogon.SqlCommand)
                {
                    find.BuildFilter(false);
                    using (SqlDataReader sqlDataReader = find.SqlCommand.ExecuteReader())
                    {
                        // The store lookup is loaded once per call and shared by every row.
                        Dictionary<Int32, StoreDisplay> storeResolver = StoreResolver.GetStoresDct();

                        while (sqlDataReader.Read())
                        {
                            // Column 4 is passed to IsFinalBilled, so each partially billed row
                            // costs one extra query, run on another command while this reader
                            // stays open. Rows for which IsFinalBilled returns true are skipped.
                            if (find.ReportSelection == MEIBRType.PercentPartialBilled)
                            {
                                if (!IsFinalBilled(sqlDataReader.GetInt32(4)))
                                {
                                    MonthEndInventoryBalanceReport monthEndInventoryBalanceReport = new MonthEndInventoryBalanceReport(sqlDataReader, storeResolver, find.CombineStores);
                                    monthEndInventoryBalanceReports.Add(monthEndInventoryBalanceReport);
                                }
                            }
                            else
                            {
                                MonthEndInventoryBalanceReport monthEndInventoryBalanceReport = new MonthEndInventoryBalanceReport(sqlDataReader, storeResolver, find.CombineStores);
                                monthEndInventoryBalanceReports.Add(monthEndInventoryBalanceReport);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return monthEndInventoryBalanceReports;
        }

        /// <summary>
        /// Column order is fixed. The store column uses the short caption rather than Store, and
        /// Description is the section name from MEIBRTypeToString.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Description", MEIBRTypeHelper.MEIBRTypeToString(this.ReportSelection));
            CSVOutput.AddColumn("Store", StoreCaptionShort);
            CSVOutput.AddColumn("Sort 3", Sort3);
            CSVOutput.AddColumn("Supplier", Supplier);
            CSVOutput.AddColumn("Style / Item", StyleItem);
            CSVOutput.AddColumn("Color / Desc", ColorDescription);
            CSVOutput.AddColumn("Roll / Item Num", InventoryNumber);
            CSVOutput.AddColumn("Item SeqNum", ItemSeqNum);
            CSVOutput.AddColumn("Invoice Num", InvoiceNumber);
            CSVOutput.AddColumn("Line Num", LineNumber);
            CSVOutput.AddDateColumn("Invoice Date", InvoiceDate);
            CSVOutput.AddDateColumn("Date Received", DateReceived);
            CSVOutput.AddColumn("Amt Avail", AmountAvailable);
            CSVOutput.AddColumn("Beg Length", BeginningLength);
            CSVOutput.AddColumn("Curr Length", CurrentLength);
            CSVOutput.AddColumn("Width", Width);
            CSVOutput.AddColumn("Qty Rcvd", QuantityReceived);
            CSVOutput.AddColumn("Qty Avail", QuantityAvailable);
            CSVOutput.AddColumn("Qty Resv", QuantityReserved);
            CSVOutput.AddColumn("Item Phy Avail", PhysicalAvailable);
            CSVOutput.AddColumn("Grs Cost", GrossCost);
            CSVOutput.AddColumn("Grs Value", GrossValue);
            CSVOutput.AddColumn("Product Code", ProductCode);
            CSVOutput.AddColumn("Item System Ref Num", SystemRefNum);
            CSVOutput.AddColumn("PO Number", this.PONumber);
            CSVOutput.AddColumn("Location", this.Location);
            CSVOutput.WriteRec();
        }

        public static bool IsFinalBilled(Int32 headerSeqNum)
        {
            bool ret = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = @"Select Count(Del_Date) From Header With (NOLOCK) "+
                                    "where SeqNum In (Select HeaderSeqNum From GroupDetail With (NOLOCK) "+
                                    "Where GroupHeadSeqNum In (Select GroupHeadSeqNum From GroupDetail "+
                                    "With (NOLOCK) Where HeaderSeqNum = @HeaderSeqNum)) "+
                                    "And Del_Date = @Blank";

                SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", headerSeqNum);
                SqlHelper.AddWithValue(cmd, "@Blank", " ");

                // The count is read as an Int32, with 0 given as the fallback argument to
                // ExecuteScalar.
                Int32 count = SqlHelper.ExecuteScalar<Int32>(cmd, 0);
                if (count == 0)
                    ret = true;
            }
            
            return ret;
        }
        public static bool FinalBilledBackDateOK(Int32 headerSeqNum, Date reportDate)
        {
            bool ret = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = @"Select Max(Del_Date) From Header With (NOLOCK) " +
                                    "where SeqNum In (Select HeaderSeqNum From GroupDetail With (NOLOCK) " +
                                    "Where GroupHeadSeqNum In (Select GroupHeadSeqNum From GroupDetail " +
                                    "With (NOLOCK) Where HeaderSeqNum = @HeaderSeqNum))";

                SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", headerSeqNum);               
            }
           
            return ret;
        }
    }
}
