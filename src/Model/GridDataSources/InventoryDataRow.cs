/*
 * Loads inventory rows for a grid from the CombineInv table joined to its SKU table, turning each
 * reader row into an InventoryDataRow with derived quantities and values. Query gives the
 * InventoryFind a fresh command holding BASE_QUERY and lets the find apply its filter. It then
 * reads each row through the private reader constructor and, for a costing search, marks which
 * rows can be consolidated. The reader constructor maps fixed ordinals 0 to 38, so BASE_QUERY's
 * column order and the constructor must change together. RefreshDataRow reloads a set of rows by
 * building a refresh find from their keys and running it through the same Query.
 */
using Zenlavo.BusinessLogic.Inventory.Consolidate;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Data.SqlClient;
using Zenlavo.Communication.Center;
using Zenlavo.Database;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// One inventory record, roll or item, shown in a grid; unlike CustomerDataRow it has public
    /// setters and no Equals override, so rows compare by reference.
    /// </summary>
    public class InventoryDataRow : ICommunicationsCounts
    {
        #region Fields

        /// <summary>
        /// Used only by the reader constructor to log failures at Debug level.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(InventoryDataRow).FullName);
        /// <summary>
        /// Column 0 is SysRefNum, which the constructor stores in Seqnum, and column 4 is SeqNum,
        /// stored in ItemSequenceNumber. The note count uses file code '014' and the attachment
        /// count uses InvType 22 when Pr_Code sorts below '03' as a string, otherwise '026' and 23.
        /// The left join leaves SKU NULL when no SKU row matches, hence IsNull(SKU,'').
        /// </summary>
        private static string BASE_QUERY = "Select [SysRefNum], [Store], [Pr_Code], [Roll_Num], [SeqNum], [Supplier], [PrivLabelCo], [Style], [Color], [Width], [Length], [Inital_Amt], [Used], [Resv], [Avail], [Date_Rcvd], [Inv_Num], [Inv_Date], [Grs_Cost], [Net_Cost], [Freight], [Load], [Units], [CombineInv].[Lot], [LadingNum], [SerialNo], [PONumber], [Sidemark], [Style_Num], [ColorNum], [CombineInv].[PriceListSeqNum], [CombineInv].[ColorSeqNum], (Select Count(*) FROM [dbo].[Comments] Where [CombineInv].[SysRefNum] = [Comments].[RecSeqNum] AND [Comments].[FileCode] = Case When [CombineInv].[Pr_Code] < '03' THEN '014' ELSE '026' END), [Unit_Price], IsNull(SKU,''), [Manf], [Location], (Select IsNull(Count(*),0) FROM [ZENLAVOPict] Where [ZenlavoPict].[ParamOne] = [CombineInv].[SysRefNum] AND [ZenlavoPict].[InvType] = Case When [CombineInv].[Pr_Code] < '03' THEN 22 ELSE 23 END), [CombineInv].[FindSysRefNum] FROM [dbo].[CombineInv] with (NoLock) Left Outer Join Inv_Sku with (NoLock) on CombineInv.Roll_Num = Inv_SKU.Item_Num and CombineInv.SeqNum = Inv_SKU.Seq_Num";
		#endregion
		#region Construction

		/// <summary>
		/// Sets non-null defaults: empty strings, zero numbers, null dates, an empty Locks list, -1
		/// for every Has* count and InventoryType.Unknown.
		/// </summary>
		public InventoryDataRow()
        {
            Seqnum = 0;
            Store = 0;
            ProductCode = "";
            RollItemNumber = "";
            ItemSequenceNumber = 0;
            Supplier = "";
            PrivateSupplier = "";
            StyleItem = "";
            ColorDescription = "";
            Width = "";
            Length = "";
            Inital_Amt = 0;
            Inital_Qty = 0;
            Used = 0;
            Resv = 0;
            Avail = 0;
            Avail_Qty = 0;
            DateReceived = null;
            InvoiceNumber = "";
            InvoiceDate = null;
            GrossCost = 0;
            NetCost = 0;
            Freight = 0;
            Load = 0;
            Units = "";
            DyeLot = "";
            LadingNumber = "";
            SerialNumber = "";
            PONumber = "";
            Sidemark = "";
            StyleNumber = "";
            ColorNumber = "";
            PriceListSeqNum = 0;
            ColorSeqNum = 0;
            UnitPrice = 0;
            Sku = "";
            TotalValue = 0;
            UseTotalValue = false;
            Manufacturer = "";
            Location = "";
            Locks = new List<LockEntry>();
            HasNotes = -1;
            HasRemarks = -1;
            HasAttachments = -1;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = -1;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
            InventoryType = InventoryType.Unknown;
            FindSystemReferenceNumber = "";
            InitialTotalValue = 0;
            CanConsolidate = false;
        }

        /// <summary>
        /// Any exception is logged at Debug and swallowed, so the row is still returned with the
        /// columns read before the failure and defaults for the rest. For instance, a NULL in
        /// column 9 leaves Width and everything read after it at their defaults, and the Query loop
        /// still adds the row.
        /// </summary>
        private InventoryDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT) : this()
        {
            try
            {
                this.Seqnum = rs.GetInt32(0);
                this.Store = rs.GetInt32(1);
                this.ProductCode = rs.GetString(2);
                this.RollItemNumber = rs.GetString(3);
                this.ItemSequenceNumber = rs.GetInt32(4);
                this.Supplier = rs.GetString(5);
                this.PrivateSupplier = rs.GetString(6);
                this.StyleItem = rs.GetString(7);
                this.ColorDescription = rs.GetString(8);
                this.Width = rs.GetString(9);
                this.Length = rs.GetString(10);
                this.Inital_Amt = rs.GetDouble(11);
                this.Used = rs.GetDouble(12);
                this.Resv = rs.GetDouble(13);
                this.Avail = rs.GetDouble(14);
                // Date_Rcvd and Inv_Date are stored as strings and parsed through
                // Date.DateFromString.
                this.DateReceived = Date.DateFromString(rs.GetString(15));
                this.InvoiceNumber = rs.GetString(16);
                this.InvoiceDate = Date.DateFromString(rs.GetString(17));
                this.GrossCost = rs.GetDouble(18);
                this.NetCost = rs.GetDouble(19);
                this.Freight = rs.GetDouble(20);
                this.Load = rs.GetDouble(21);
                this.Units = rs.GetString(22);
                this.DyeLot = rs.GetString(23);
                this.LadingNumber = rs.GetString(24);
                this.SerialNumber = rs.GetString(25);
                this.PONumber = rs.GetString(26);
                this.Sidemark = rs.GetString(27);
                this.StyleNumber = rs.GetString(28);
                this.ColorNumber = rs.GetString(29);
                this.PriceListSeqNum = rs.GetInt32(30);
                this.ColorSeqNum = rs.GetInt32(31);
                // The note and attachment counts come from subqueries and are read with GetValue
                // and converted with ConvertType, passing -1 as the default.
                this.HasNotes = Utilities.ConvertType<int>(rs.GetValue(32), -1);
                this.UnitPrice = rs.GetDouble(33);
                this.Sku = rs.GetString(34);
                this.Manufacturer = rs.GetString(35);
                this.Location = rs.GetString(36);
                this.HasAttachments = Utilities.ConvertType<int>(rs.GetValue(37), -1);
                var storeResult = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, false);
                StoreCaptionLong = storeResult.StoreCaptionLong;
                StoreCaptionShort = storeResult.StoreCaptionShort;
                // ProdCode.InvType decides how quantities and value are derived. A product code
                // that is neither roll nor item leaves Inital_Qty, Avail_Qty, TotalValue and
                // InitialTotalValue at 0 and InventoryType at Unknown.
                if (ProdCode.InvType(ProductCode) == InventoryType.Roll)
                {
                    // Width is text; a value that does not convert gives a roll width of 0 before
                    // GetWidth.
                    var roll_width = Utilities.ConvertType<double>(Width, 0);
                    var width = UnitQuantityConversionHelper.GetWidth(roll_width);
                    Inital_Qty = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(ProductCode, Inital_Amt, width, 0);
                    Avail_Qty = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(ProductCode, Avail, width, 0);
                    // For rolls the value uses the converted database quantity, not the raw
                    // Inital_Amt. Then Length, read from the database above, is overwritten for
                    // display with Inital_Amt rounded to two places.
                    TotalValue = MathHelper.Round(Inital_Qty * GrossCost, 2);
                    InventoryType = InventoryType.Roll;
                    // DISPLAY VALUES
                    Length = Utilities.ConvertType<string>(MathHelper.Round(Inital_Amt, 2), "");
                    InitialTotalValue = TotalValue;
                }
                else if (ProdCode.InvType(ProductCode) == InventoryType.Item)
                {
                    // For items the raw amount is the quantity. Example: Inital_Amt 12.5 and
                    // GrossCost 3.999 give 49.9875, stored as 49.99, with both quantities rounded
                    // to three places.
                    TotalValue = MathHelper.Round(Inital_Amt * GrossCost, 2);
                    Inital_Qty = MathHelper.Round(Inital_Amt, 3);
                    Avail_Qty = MathHelper.Round(Avail, 3);
                    InventoryType = InventoryType.Item;
                    InitialTotalValue = TotalValue;
                }
                // FindSysRefNum is read last, so any earlier failure leaves it empty, and
                // RefreshDataRow then falls back to the Seqnum|ItemSequenceNumber key for this
                // row.
                FindSystemReferenceNumber = rs.GetString(38);
            }
            catch (Exception e)
            {
                LOG.Debug(e);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Holds the SysRefNum column at ordinal 0, not the SeqNum column, which goes to
        /// ItemSequenceNumber.
        /// </summary>
        public int Seqnum { get; set; }
        public int Store { get; set; }
        public string ProductCode { get; set; }
        public string RollItemNumber { get; set; }
        public int ItemSequenceNumber { get; set; }
        public string Supplier { get; set; }
        public string PrivateSupplier { get; set; }

        public string StyleItem { get; set; } //Style
        public string ColorDescription { get; set; } //Color
        public string Width { get; set; }
        public string Length { get; set; }
        public double Inital_Amt { get; set; }
        /// <summary>
        /// Derived in the reader constructor from Inital_Amt: converted with the width for rolls,
        /// rounded to three places for items, 0 otherwise.
        /// </summary>
        public double Inital_Qty { get; set; } //Item so no width or length
        public double Used { get; set; }
        public double Resv { get; set; }
        public double Avail { get; set; }
        public double Avail_Qty { get; set; } //Item so no width or length
        public Date DateReceived { get; set; }
        public string InvoiceNumber { get; set; }
        public Date InvoiceDate { get; set; }
        public double GrossCost { get; set; }
        public double NetCost { get; set; }
        public double Freight { get; set; }
        public double Load { get; set; }
        public string Units { get; set; }
        public string DyeLot { get; set; }
        public string LadingNumber { get; set; }
        public string SerialNumber { get; set; }
        public string PONumber { get; set; }
        public string Sidemark { get; set; }
        public string StyleNumber { get; set; }
        public string ColorNumber { get; set; }
        public int PriceListSeqNum { get; set; }
        public int ColorSeqNum { get; set; }
        public double UnitPrice { get; set; }
        public string Sku { get; set; }
        public double TotalValue { get; set; }
        public bool UseTotalValue { get; set; }
        public string Manufacturer { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Starts as an empty list; neither the reader constructor nor Query fills it.
        /// </summary>
        public List<LockEntry> Locks { get; set; }
        public int HasNotes { get; set; }
        /// <summary>
        /// BASE_QUERY supplies only note and attachment counts; this and the other counts below
        /// keep the -1 set by the default constructor.
        /// </summary>
        public int HasRemarks { get; private set; }
        public int HasAttachments { get; private set; }
        public int HasContacts { get; private set; }
        public int HasPDFHistory { get; private set; }
        public int HasOrderTracking { get; private set; }
        public int HasInterofficeMail { get; private set; }
        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }
        public InventoryType InventoryType { get; set; }
        public string FindSystemReferenceNumber { get; set; }
        public double InitialTotalValue { get; set; }
        /// <summary>
        /// Set only when Query runs a costing search, through
        /// ConsolidateInventory.SetCanConsolidateField.
        /// </summary>
        public bool CanConsolidate { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// A null inInventoryFind throws inside the try and, like any other failure, yields an
        /// empty list.
        /// </summary>
        public static List<InventoryDataRow> Query(InventoryFind inInventoryFind)
        {
            var dataRows = new List<InventoryDataRow>();
            
            try
            {
                using (var sqlCommand = DbLogon.SqlCommand)
                {
                    // The command is stored on the find so its filter can be built on it; the
                    // using disposes it once the rows are read.
                    inInventoryFind.SqlCommand = sqlCommand;
                    // NOTE THERE IS A SIMILAR CONSTRUCTOR ABOVE DataRow(SqlDataReader rs)
                    inInventoryFind.SqlCommand.CommandText = BASE_QUERY;
                    // BuildFilter is called only after BASE_QUERY is in place as the command text.
                    inInventoryFind.BuildFilter(false);
                    Dictionary<int, StoreDisplay> storeDct;
                    storeDct = StoreResolver.GetStoresDct();

                    SqlHelper.DumpSqlCommand(inInventoryFind.SqlCommand, false);

                    using (var sr = inInventoryFind.SqlCommand.ExecuteReader())
                    {
                        while (sr.Read())
                            dataRows.Add(new InventoryDataRow(sr, storeDct));
                    }
                }

                // Consolidation runs only for a costing search with at least one row, after the
                // command is disposed. Its returned list replaces dataRows, and if it throws, the
                // result is also empty.
                if (inInventoryFind.InventoryFindType == InventoryFindType.Costing && dataRows.Count > 0)
                {
                    dataRows = ConsolidateInventory.SetCanConsolidateField(dataRows);
                }

            }
            catch (Exception)
            {
                // Rows read before the failure are discarded.
                dataRows = new List<InventoryDataRow>();
            }
            
            return dataRows;
        }

        /// <summary>
        /// Builds one key per row to reload. A null needRefreshs throws here, because the loop is
        /// outside any try, while an empty list still runs a refresh Query with no keys. The result
        /// holds new row objects read from the database, not the ones passed in.
        /// </summary>
        public static List<InventoryDataRow> RefreshDataRow(List<InventoryDataRow> needRefreshs)
        {
            List<string> refreshs = new List<string>();
            string refreshString = "";
            foreach (InventoryDataRow r in needRefreshs)
            {
                //The Find System Reference Number should be all that is needed since it is a unique identifier.
                if (r.FindSystemReferenceNumber != null && r.FindSystemReferenceNumber != "")
                {
                    refreshs.Add(r.FindSystemReferenceNumber);
                }
                else
                {
                    // Fallback key from the two sequence numbers; for example, Seqnum 1042 and
                    // ItemSequenceNumber 3 give "1042|3".
                    refreshString = r.Seqnum.ToString() + "|" + r.ItemSequenceNumber.ToString();
                    refreshs.Add(refreshString);
                }
            }


            // Only the find type and the key list are set, so the refresh goes through the same
            // BASE_QUERY and reader mapping as any other search.
            InventoryFind find = new InventoryFind()
            {
                InventoryFindType = InventoryFindType.Refresh,
                RefreshListString = refreshs
            };

            return InventoryDataRow.Query(find);

        }

        #endregion
    }
}
