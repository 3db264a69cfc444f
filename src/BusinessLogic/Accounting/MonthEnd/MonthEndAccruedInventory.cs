/*
 * Lists roll and item inventory that was received but not yet invoiced as of a month end, and
 * writes it to CSV. MonthEndAccruedInventoryFind builds a UNION of a roll query and an item query
 * for the chosen stores and date. Query runs that SQL only when the ERRM configuration setting is
 * on and the filter reports itself active. The reader constructor turns each row into a record
 * with a resolved store caption. GetCSVOutput then has each record write itself into one
 * CSVOutputClass.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Accounting.MonthEnd;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Resolvers;
using static Zenlavo.Utility.UnitQuantityConversionHelper;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json.Converters;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    /// <summary>
    /// One accrued roll or item line; the private setters mean only the constructors and JSON fill
    /// it.
    /// </summary>
    [JsonObject]
    public class MonthEndAccruedInventory : ICSVWriter
    {
        [JsonConstructor]
        private MonthEndAccruedInventory()
        {
            this.Store = "";
            this.Supplier = "";
            this.PurchaseOrderNumber = "";
            this.RollItemNumber = "";
            this.ItemSeqNum = 0;
            this.LadingNumber = "";
            this.DateReceived = null;
            this.Cost = 0.0;
            this.ProductCode = "";
        }

        /// <summary>
        /// Column order must match the SELECT in ApplyFilters. The store number is resolved to its
        /// long caption, combined when combineStores is set. Text columns pass through
        /// EvalStringIgnoreTab, and cost is rounded to two places. For roll rows the query supplies
        /// 0 and '' in columns 4 and 5, so ItemSeqNum is 0 and LadingNumber is empty.
        /// </summary>
        private MonthEndAccruedInventory(SqlDataReader rs, Dictionary<Int32, StoreDisplay> storeDct, bool combineStores) : this()
        {
            this.Store = StoreResolver.ResolveDisplayStore(rs.GetInt32(0), storeDct, combineStores).StoreCaptionLong;
            this.Supplier = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.PurchaseOrderNumber = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.RollItemNumber = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.ItemSeqNum = rs.GetInt32(4);
            this.LadingNumber = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.DateReceived = Date.DateFromString(rs.GetString(6));
            this.Cost = MathHelper.Round(rs.GetDouble(7), 2);
            this.ProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(8));
        }
       
        [JsonProperty]
        public String Store { get; private set; }

        [JsonProperty]
        public String Supplier { get; private set; }

        [JsonProperty]
        public String PurchaseOrderNumber { get; private set; }

        [JsonProperty]
        public String RollItemNumber { get; private set; }

        [JsonProperty]
        public Int32 ItemSeqNum { get; private set; }

        [JsonProperty]
        public String LadingNumber { get; private set; }

        [JsonProperty]
        public Date DateReceived { get; private set; }

        [JsonProperty]
        public Double Cost { get; private set; }

        [JsonProperty]
        public String ProductCode { get; private set; }
               
        /// <summary>
        /// Returns null in three cases: the ERRM setting is off, the filter is not active after
        /// BuildFilter, or any exception is thrown. An empty list means the query ran and matched
        /// nothing, so callers must check for null separately.
        /// </summary>
        public static List<MonthEndAccruedInventory> Query(MonthEndAccruedInventoryFind find)
        {           
            List<MonthEndAccruedInventory> accruedInventory = null;

            try
            {
                if (DbLogon.SystemConfiguration.CommonSettings.ERRM)
                {
                    // The command is assigned to find.SqlCommand before BuildFilter, which writes
                    // the SQL and parameters into it; the using disposes it afterwards.
                    using (SqlCommand sqlCommand = find.SqlCommand = DbLogon.SqlCommand)
                    {
                        find.BuildFilter(false);
                        if (find.FilterActive)
                        {
                            accruedInventory = new List<MonthEndAccruedInventory>();
                            
                            using (SqlDataReader sqlDataReader = find.SqlCommand.ExecuteReader())
                            {
                                // The store lookup is loaded once per query and shared by every
                                // row.
                                Dictionary<Int32, StoreDisplay> storeResolver = StoreResolver.GetStoresDct();

                                while (sqlDataReader.Read())
                                {
                                    accruedInventory.Add(new MonthEndAccruedInventory(sqlDataReader, storeResolver, find.CombineStores));
                                }
                            }                            
                        }
                    }
                }
                else
                {
                    // With the setting off, FilterActive is cleared so the find shows that no
                    // filter ran.
                    find.FilterActive = false;
                }
            }
            catch (Exception)
            {
                // Any failure is reported to the caller only as null, the same result as an
                // inactive filter.
                accruedInventory = null;
            }

            return accruedInventory;
        }
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Supplier", Supplier);
            CSVOutput.AddColumn("PO", PurchaseOrderNumber);
            CSVOutput.AddColumn("Roll/ItemNum", this.RollItemNumber);
            CSVOutput.AddColumn("Item SeqNum", this.ItemSeqNum);
            CSVOutput.AddColumn("BOL", this.LadingNumber);
            CSVOutput.AddDateColumn("Date Received", this.DateReceived);
            CSVOutput.AddColumn("Cost", this.Cost);
            CSVOutput.AddColumn("Store", Store);
            CSVOutput.AddColumn("PC", this.ProductCode);
            CSVOutput.WriteRec();
        }
       
        /// <summary>
        /// Records are written in list order; an empty list gives an output with no records.
        /// </summary>
        public static CSVOutputClass GetCSVOutput(List<MonthEndAccruedInventory> data)
        {
            CSVOutputClass CSVOutput = new CSVOutputClass();

            foreach (ICSVWriter iw in data)
            {
                iw.WriteRecord(CSVOutput, iw);
            }

            return CSVOutput;            
        }
    }

    /// <summary>
    /// Filter for Query: a month-end date, the store numbers to include, and whether store captions
    /// are combined.
    /// </summary>
    public class MonthEndAccruedInventoryFind : AbstractReportFindFilter
    {
        public MonthEndAccruedInventoryFind()
        {
            // Reset sets the defaults, so Stores is never null right after construction.
            this.Reset();
        }

        public Date Date { get; set; }

        public List<Int32> Stores { get; set; }

        public Boolean CombineStores { get; set; }

        public override void Reset()
        {
            this.Date = null;
            this.Stores = new List<Int32>();
            this.CombineStores = false;
        }

        protected override void ApplyFilters()
        {
            // With linear meter roll units the roll length is multiplied by 1; otherwise it is
            // multiplied by the roll's Width column.
            String unit = DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits == global::Zenlavo.Model.Flags.RollGoodUnits.LinearMeter ? "1" : "[Width]";

            // Both halves keep stock received on or before @Date with a non-blank received date,
            // not invoiced by @Date (blank or later invoice date), and flagged ERRM=1. Roll cost
            // is ROUND(Received_Cost/9*ROUND(Beg_Length*unit,2),2); for example, cost 18, length
            // 12 and width 15 give 18/9*180 = 360. Item cost is Received_Cost*Qty_Rcvd rounded to
            // two places. The roll half's 0 and '' fill the item sequence and lading columns so
            // both halves have nine columns, and UNION also drops duplicate rows.
            this.SqlCommand.CommandText = @"SELECT [Store],[Supplier],[PONumber],[Roll_Num],0,'',[Date_Rcvd],ROUND([Received_Cost]/9*ROUND(Beg_Length*" + unit + @",2),2),[Pr_Code] FROM [dbo].[RollInventory] WITH(NOLOCK) WHERE ([Date_Rcvd]<=@Date AND[Date_Rcvd]<>'') AND ([Inv_Date]='' OR Inv_Date>@Date) AND [ERRM]=1 AND [Store] IN @1 UNION SELECT [Store],[Supplier],[PONumber],[Item_Num],[SeqNum],[LadingNum],[Date_Rcvd],ROUND([Received_Cost]*[Qty_Rcvd],2),[Pr_Code] FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE ([Date_Rcvd]<=@Date AND [Date_Rcvd]<>'') AND ([Inv_Date]='' OR [Inv_Date]>@Date) AND [ERRM]=1 AND [Store] IN @1";
            // @1 is the token handed to ApplyFilteredStoresInline together with the Stores list.
            if (this.ApplyFilteredStoresInline("@1", this.Stores, global::Zenlavo.Model.Flags.StoreVisibleType.All, false))
                this.FilterActive = true;

            // This branch sets FilterActive last, so it decides the final value. Without a Date it
            // is false even if stores were applied, and Query then returns null without running
            // anything.
            if (this.Date != (Date)null)
            {
                SqlHelper.AddWithValue(this.SqlCommand, "@Date", Date.LastDayOfMonth(this.Date)); // Get only the lasts day of the month incase of an invalid date
                this.FilterActive = true;
            }
            else
                this.FilterActive = false;
        }
    }
    
}
