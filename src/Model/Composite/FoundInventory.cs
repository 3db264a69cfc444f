/*
 * Finds stock records across roll and item inventory by exact product fields, by system reference
 * and sequence number, by partial style and color, or by a scanned barcode, and turns each result
 * row into an object that can fill an order line or start a cut. Every lookup appends a WHERE
 * clause to one shared SELECT, and the private reader constructor maps its columns by position, so
 * the two must change together. Three of the four lookups, and the barcode lookup only for its own
 * barcode type, add a store filter built from the system configuration's order-entry store
 * settings. The object also supplies the lock type and lock values for the locking layer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.BusinessLogic.Barcode;
using Zenlavo.BusinessLogic.Assign;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// One inventory row from the combined inventory view, with its cost figures and purchase-order
    /// state; equality depends only on SystemRefNumber and SeqNum.
    /// </summary>
    public class FoundInventory : ILockable
    {
        /// <summary>
        /// Shared SELECT with no WHERE clause; callers append their own. For Pr_code 1 or 2 the
        /// initial amount, load, freight, costs and invoice number come from RollInventory,
        /// otherwise from ItemInventory, and each falls back to 0.0 or '' when no joined row
        /// exists. The PurOrder join builds its key by appending PoLine, zero-padded to four
        /// digits, to PoNum, so PoNum "A100" with PoLine 7 matches a PONumber of "A1000007". The
        /// reader constructor depends on the exact column order, 0 through 38.
        /// </summary>
        private static string BASE_QUERY = @"SELECT
                                                C.[SeqNum],C.[SysRefNum],C.[Store],
                                                C.[Pr_code],C.[Style],C.[Color],C.[Style_Num],C.[ColorNum],
                                                C.[Roll_Num],C.[Lot],C.[Supplier],C.[Manf],
                                                C.[Width],C.[Length],
                                                CASE
                                                WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN COALESCE(R.[Beg_Length], 0.0)
                                                ELSE COALESCE(I.[Qty_Rcvd], 0.0)
                                                END AS [Inital_Amt],
                                                C.[Used],C.[Resv],C.[Avail],
                                                C.[PONumber],C.[Unit_Price],C.[Units],
                                                C.[Location],C.[Date_Rcvd],
                                                C.[Sidemark],C.[Collection],C.[PrivCollection],
                                                C.[SerialNo],C.[LadingNum],
                                                CASE
                                                WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN COALESCE(R.[Load], 0.0)
                                                ELSE COALESCE(I.[Load], 0.0)
                                                END AS [Load],
                                                CASE
                                                WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN COALESCE(R.[Freight], 0.0)
                                                ELSE COALESCE(I.[Freight], 0.0)
                                                END AS [Freight],
                                                CASE
                                                WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN COALESCE(R.[Net_Cost], 0.0)
                                                ELSE COALESCE(I.[Net_Cost], 0.0)
                                                END AS [Net_Cost],
                                                CASE
                                                WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN COALESCE(R.[Grs_Cost], 0.0)
                                                ELSE COALESCE(I.[Grs_Cost], 0.0)
                                                END AS [GrossCost],
                                                COALESCE(P.PromiseDate,''),COALESCE(P.[Status],''),
                                                COALESCE(P.[OrderedBy],''),COALESCE(P.[TakenBy],''),COALESCE(P.[PoNum],''),
                                                COALESCE(P.[PoLine],CAST(0 AS INT)),
                                                CASE
                                                WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN COALESCE(R.[Inv_Num], '')
                                                ELSE COALESCE(I.[Inv_Num], '')
                                                END AS [Inv_Num]
                                            FROM
                                                [dbo].[CombineInv] C WITH (NOLOCK)
                                            LEFT OUTER JOIN
                                                [dbo].[PurOrder] P WITH (NOLOCK) ON CONCAT(P.[PoNum], RIGHT(CONCAT('0000', P.[PoLine]), 4))=C.[PONumber]
                                            LEFT OUTER JOIN
                                                [dbo].[RollInventory] R WITH (NOLOCK) ON C.[SysRefNum]=R.[SeqNum]
                                            LEFT OUTER JOIN
                                                [dbo].[ItemInventory] I WITH (NOLOCK) ON C.[SysRefNum]=I.[SystemRefNum] AND C.[SeqNum]=I.[SeqNum]
                                            ";

        /// <summary>
        /// Blank instance with empty strings, zero numbers and null dates; Requested is not a query
        /// column, so it stays 0 unless set through its internal setter.
        /// </summary>
        internal FoundInventory()
        {
            this.SeqNum = 0;
            this.SystemRefNumber = 0;
            this.Store = 0;
            this.ProductCode = "";
            this.IsRollGood = false;
            this.Style = "";
            this.Color = "";
            this.StyleNumber = "";
            this.ColorNumber = "";
            this.RollNumber = "";
            this.Lot = "";
            this.Supplier = "";
            this.Manufacturer = "";
            this.Width = 0;
            this.Length = 0;
            this.InitialAmount = 0;
            this.Used = 0;
            this.Reserved = 0;
            this.Available = 0;
            this.PoNumber = "";
            this.UnitPrice = 0;
            this.Units = "";
            this.Location = "";
            this.DateReceived = null;
            this.Sidemark = "";
            this.Collection = "";
            this.PrivateCollection = "";
            this.SerialNumber = "";
            this.LadingNumber = "";
            this.Requested = 0;
            this.Freight = 0;
            this.Load = 0;
            this.NetCost = 0;
            this.GrossCost = 0;
            this.OnOrder = false;
            this.PromiseDate = null;
            this.IsInventoryCosted = false;
        }

        /// <summary>
        /// Fills every field from the current reader row by column ordinal, in BASE_QUERY's order;
        /// the default constructor runs first, so Requested keeps its 0.
        /// </summary>
        private FoundInventory(SqlDataReader rs)
            : this()
        {
            this.SeqNum = rs.GetInt32(0);
            this.SystemRefNumber = rs.GetInt32(1);
            this.Store = rs.GetInt32(2);
            this.ProductCode = rs.GetString(3);
            // Derived from the product code, this flag then picks the lock type, the lock values
            // and the ItemSeqNum and cut sequence number used for order lines and cuts.
            this.IsRollGood = ProdCode.IsRollGoods(this.ProductCode);
            this.Units = rs.GetString(20);
            this.Style = rs.GetString(4);
            this.Color = rs.GetString(5);
            this.StyleNumber = rs.GetString(6);
            this.ColorNumber = rs.GetString(7);
            this.RollNumber = rs.GetString(8);
            this.Lot = rs.GetString(9);
            this.Supplier = rs.GetString(10);
            this.Manufacturer = rs.GetString(11);
            // Width and Length are read as strings and converted, with 0 as the fallback when the
            // text does not convert.
            this.Width = Utilities.ConvertType<double>(rs.GetString(12), 0);
            this.Length = Utilities.ConvertType<double>(rs.GetString(13), 0);
            // Quantities are rounded to two decimals, for example 12.3456 becomes 12.35; unit
            // price and the cost columns are kept unrounded.
            this.InitialAmount = Math.Round(rs.GetDouble(14), 2);
            this.Available = Math.Round(rs.GetDouble(17), 2);
            this.Used = Math.Round(rs.GetDouble(15), 2);
            this.Reserved = Math.Round(rs.GetDouble(16), 2);
            this.PoNumber = rs.GetString(18);
            this.UnitPrice = rs.GetDouble(19);
            this.Location = rs.GetString(21);
            // Both dates are parsed from text, and the query turns a missing promise date into an
            // empty string before it gets here.
            this.DateReceived = Date.DateFromString(rs.GetString(22));
            this.Sidemark = rs.GetString(23);
            this.Collection = rs.GetString(24);
            this.PrivateCollection = rs.GetString(25);
            this.SerialNumber = rs.GetString(26);
            this.LadingNumber = rs.GetString(27);
            this.Load = rs.GetDouble(28);
            this.Freight = rs.GetDouble(29);
            this.NetCost = rs.GetDouble(30);
            this.GrossCost = rs.GetDouble(31);
            this.PromiseDate = Date.DateFromString(rs.GetString(32));

            // Columns 33 to 37 are the purchase order's status, ordered-by, taken-by, PO number
            // and PO line, each defaulted to '' or 0 when no purchase order joined; the resulting
            // status sets OnOrder.
            PurchaseOrderStatus status = PurchaseOrderStatusHelper.GetStatus(rs.GetString(33), rs.GetString(34), rs.GetString(35), rs.GetString(36), rs.GetInt32(37));
            // Costed means the joined roll or item record has a non-blank invoice number; no
            // joined record gives '' and so false.
            this.IsInventoryCosted = !string.IsNullOrWhiteSpace(rs.GetString(38));
            this.OnOrder = PurchaseOrderStatusHelper.ToOnOrder(status);
        }

        public int SeqNum { get; internal set; }
        public int SystemRefNumber { get; internal set; }
        public int Store { get; internal set; }
        public string ProductCode { get; internal set; }
        public bool IsRollGood { get; internal set; }
        public string Style { get; internal set; }
        public string Color { get; internal set; }
        public string StyleNumber { get; internal set; }
        public string ColorNumber { get; internal set; }
        public string RollNumber { get; internal set; }
        public string Lot { get; internal set; }
        public string Supplier { get; internal set; }
        public string Manufacturer { get; internal set; }
        public double Width { get; internal set; }
        public double Length { get; internal set; }
        public double InitialAmount { get; internal set; }
        public double Used { get; internal set; }
        public double Reserved { get; internal set; }
        public double Available { get; internal set; }
        public string PoNumber { get; internal set; }
        public double UnitPrice { get; internal set; }
        public string Units { get; internal set; }
        public string Location { get; internal set; }
        public Date DateReceived { get; internal set; }
        public string Sidemark { get; internal set; }
        public string Collection { get; internal set; }
        public string PrivateCollection { get; internal set; }
        public string SerialNumber { get; internal set; }
        public string LadingNumber { get; internal set; }

        /// <summary>
        /// Quantity to put on an order line; PopulateOrderLine uses it for both Qty and the line
        /// total.
        /// </summary>
        public double Requested { get; internal set; }
        public double GrossCost { get; internal set; }
        public double NetCost { get; internal set; }
        public double Freight { get; internal set; }
        public double Load { get; internal set; }
        public bool OnOrder { get; internal set; }
        public Date PromiseDate { get; internal set; }
        public bool IsInventoryCosted { get; internal set; }

        /// <summary>
        /// Roll goods lock as rolls and everything else as items, so the lock key below differs by
        /// kind.
        /// </summary>
        public LockType LockType
        {
            get
            {
                return IsRollGood ? LockType.Roll : LockType.Item;
            }
        }

        public object LockValue1
        {
            get
            {
                return RollNumber;
            }
        }

        /// <summary>
        /// A roll is locked by its roll number alone, while an item also needs its SeqNum as text,
        /// because several item rows can share one roll or item number.
        /// </summary>
        public object LockValue2
        {
            get
            {
                return IsRollGood ? null : SeqNum.ToString();
            }
        }

        /// <summary>
        /// Never used as part of the key; always null.
        /// </summary>
        public object LockValue3
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Narrows an already built query to stores whose inventory use is not None, and must run
        /// after a WHERE clause exists because it appends with AND.
        /// </summary>
        private static void AddStoreFilter(SqlCommand command)
        {
            StringBuilder inList = new StringBuilder();
            bool first = true;
            // Builds a comma-separated list of the qualifying store numbers, for example stores 1
            // and 3 give "1,3".
            foreach (StoreUse store in Database.DbLogon.SystemConfiguration.OrderEntry.StoreUse)
            {
                if (store.InventoryStore != UsedByInventory.None)
                {
                    if (first == true)
                    {
                        inList.Append(store.Store);
                        first = false;
                    }
                    else
                    {
                        inList.Append("," + store.Store.ToString());
                    }
                }
            }
            // With no qualifying store the filter is left off, so every store's rows are returned
            // rather than none.
            if (inList.Length > 0)
            {
                // Store numbers are inserted into the SQL text itself, not passed as parameters.
                command.CommandText = command.CommandText + " AND C.[Store] IN (" + inList.ToString() + ")";
            }
        }

        /// <summary>
        /// Adds a new line to the order and copies this inventory's product, cost, price and
        /// quantity onto it.
        /// </summary>
        public void PopulateOrderLine(Order order, int lineNumber)
        {
            OrderLine line = order.AddOrderLine();
            // The order's invoice number is copied only when it is non-blank, leaving the new
            // line's own value otherwise.
            if (!string.IsNullOrWhiteSpace(order.Inv_Num))
            {
                line.Inv_Num = order.Inv_Num;
            }

            line.SampleTaken = false;
            line.Pr_Code = ProductCode;
            line.Style = Style;
            line.Supplier = Supplier;
            line.Color = Color;
            line.Roll_Item_Num = RollNumber;
            line.TBD_Color = false;
            line.Qty = Requested;
            line.Grs_Cost = GrossCost;
            line.Net_Cost = NetCost;
            line.Freight = Freight;
            line.Load = Load;
            line.LineExtra.TotalLockedFlag = DbLogon.SystemConfiguration.OrderEntry.LineLock;
            // Roll goods carry no item sequence number on the line; items point back to their own
            // SeqNum.
            if (this.IsRollGood)
            {
                line.ItemSeqNum = 0;
            }
            else
            {
                line.ItemSeqNum = SeqNum;
            }
            line.Width = Width;
            line.Price = UnitPrice;
            line.PriceLevel = 0;
            line.Units = Units;
            // Line total is unit price times Requested, rounded to two decimals, for example 4.99
            // times 3 gives 14.97.
            line.Line_Tot = MathHelper.Round(UnitPrice * this.Requested, 2);
            // The configured standard overhead margin is stored divided by 100.
            line.OverheadMarginPercent = DbLogon.SystemConfiguration.OrderEntry.StandardOverheadMargin / 100;
        }

        /// <summary>
        /// Creates an instance of the CutInventory based on this inventory
        /// </summary>
        /// <param name="lineNumber">
        /// The order line number and not the line number of the cut.
        /// When writing the cut to the database, the parent line number and seq num will be looked up
        /// </param>
        /// <returns></returns>
        public CutInventory CreateCut(int lineNumber)
        {
            // Uses the same rule as the lock key: roll goods get sequence number 0 and items get
            // their SeqNum.
            if (this.IsRollGood)
            {
                return new CutInventory(lineNumber, RollNumber, 0);
            }
            return new CutInventory(lineNumber, RollNumber, SeqNum);
        }

        public override string ToString()
        {
            return $"{this.Style} {this.Color}";
        }
        /// <summary>
        /// Two results are the same inventory when both SystemRefNumber and SeqNum match; every
        /// other field is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is FoundInventory item)
            {
                return item.SystemRefNumber == this.SystemRefNumber && item.SeqNum == this.SeqNum;
            }
            return false;
        }
        /// <summary>
        /// Hashes the two key numbers joined as text, so (12, 3) and (1, 23) share the hash "123"
        /// while Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return ($"{ SystemRefNumber }{ SeqNum }").GetHashCode();
        }

        /// <summary>
        /// Returns every row that exactly matches the crossover's private style, private color,
        /// private style number, supplier and manufacturer, within the configured stores.
        /// </summary>
        public static List<FoundInventory> FromColorCrossOver(ProdLink colorCrossOver)
        {
            List<FoundInventory> found = new List<FoundInventory>();
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE C.[Style]=@Style AND C.[Color]=@Color AND C.[Style_Num]=@StyleNum AND C.[Supplier]=@Supplier AND C.[Manf]=@Manf";
                    command.Parameters.AddWithValue("@Style", colorCrossOver.PrivateStyle);
                    command.Parameters.AddWithValue("@Color", colorCrossOver.PrivateColor);
                    command.Parameters.AddWithValue("@StyleNum", colorCrossOver.PrivateStyleNumber);
                    command.Parameters.AddWithValue("@Supplier", colorCrossOver.Supplier);
                    command.Parameters.AddWithValue("@Manf", colorCrossOver.Manufacturer);
                    // Store filter goes last, after the WHERE clause it extends.
                    AddStoreFilter(command);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            found.Add(new FoundInventory(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any database or mapping error discards rows already read and yields an empty
                // list, so an error looks the same as no match.
                found = new List<FoundInventory>();
            }
            return found;
        }

        /// <summary>
        /// Looks up one row by system reference and sequence number, where seqNum defaults to 0,
        /// and returns null when nothing matches, when the store filter excludes it, or on any
        /// exception.
        /// </summary>
        public static FoundInventory Get(int systemRefNum, int seqNum = 0)
        {
            FoundInventory found = null;
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + " WHERE C.[SysRefNum]=@SysRefNum AND C.[SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SysRefNum", systemRefNum);
                    SqlHelper.AddWithValue(command, "@SeqNum", seqNum);
                    AddStoreFilter(command);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (rs.Read())
                        {
                            found = new FoundInventory(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                found = null;
            }
            return found;
        }

        /// <summary>
        /// Partial match on both style and color within the configured stores; an empty argument
        /// becomes "%%", which matches any non-null value.
        /// </summary>
        public static List<FoundInventory> Query(string style, string color)
        {
            List<FoundInventory> found = new List<FoundInventory>();
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + " WHERE C.[Style] LIKE @Style AND C.[Color] LIKE @Color";
                    // Wrapping in % matches the text anywhere, so "OAK" matches "DARK OAK".
                    command.Parameters.AddWithValue("@Style", "%" + style + "%");
                    command.Parameters.AddWithValue("@Color", "%" + color + "%");
                    AddStoreFilter(command);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            found.Add(new FoundInventory(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                found = new List<FoundInventory>();
            }
            return found;
        }

        /// <summary>
        /// Decodes the barcode, picks a WHERE clause by its type and returns the matching rows;
        /// unlike the other lookups it has no catch, so database errors reach the caller.
        /// </summary>
        public static List<FoundInventory> GetInventoryFromBarcode(string InBarcode, bool availableOnly = false)
        {
            List<FoundInventory> foundInventory = new List<FoundInventory>();
            BarcodeInfo BarcodeToProcess = BarcodeReader.Read(InBarcode);

            using (SqlCommand sql = Database.DbLogon.SqlCommand)
            {
                // The always-true condition lets every later filter begin with AND, whichever ones
                // are added.
                sql.CommandText = BASE_QUERY + " WHERE 1=1 ";

                // Zero-stock rows are dropped when asked for or when configuration does not allow
                // zero inventory, but a row with stock reserved and none available still passes.
                if (availableOnly || DbLogon.SystemConfiguration.InventorySettings.AllowZeroInventory == false)
                {
                    sql.CommandText += " AND ((C.[Avail] > 0) OR (C.[Resv] > 0)) ";
                }
                // Rows with an empty received date count as on order, and they are hidden unless
                // configuration allows on-order inventory to be shown.
                if (DbLogon.SystemConfiguration.OrderEntry.DisplayOnOrderInventory == false)
                {
                    sql.CommandText += " AND (C.[Date_Rcvd] <> '') ";
                }

                // Only this barcode type is limited to configured stores; the other branches
                // return matches from any store.
                if (BarcodeToProcess.BarcodeType == BarcodeType.ZenlavoBarcode || BarcodeToProcess.BarcodeType == BarcodeType.ZenlavoBarcodeUPC)
                {
                    sql.CommandText += " AND (C.[SysRefNum] IN (SELECT [SystemRefNum] FROM [dbo].[ZENLAVOBarCode] WHERE [ZENLAVOBarcode]=@P1)) AND (C.[Pr_Code] BETWEEN @P2 AND @P3) ";
                    SqlHelper.AddWithValue(sql, "@P1", BarcodeToProcess.ZenlavoBarCode);
                    SqlHelper.AddWithValue(sql, "@P2", ProdCode.StartItemProductCodes);
                    // BETWEEN includes both ends, so codes run from StartItemProductCodes to one
                    // below StartServiceProductCodes.
                    SqlHelper.AddWithValue(sql, "@P3", ProdCode.StartServiceProductCodes - 1);
                    AddStoreFilter(sql);
                }
                else if (BarcodeToProcess.BarcodeType == BarcodeType.ItemInventory)
                {
                    sql.CommandText += " AND C.[SysRefNum] = @P1";
                    SqlHelper.AddWithValue(sql, "@P1", BarcodeToProcess.Barcode);
                }
                else if (BarcodeToProcess.BarcodeType == BarcodeType.BarcodeFile || BarcodeToProcess.BarcodeType == BarcodeType.PriceList)
                {
                    // These two barcode types match on product code plus roll or item number
                    // together.
                    sql.CommandText += " AND (C.[Pr_Code] = @P1 AND C.[Roll_Num] = @P2)";
                    SqlHelper.AddWithValue(sql, "@P1", BarcodeToProcess.ProductCode);
                    SqlHelper.AddWithValue(sql, "@P2", BarcodeToProcess.RollItemNum);
                }
                else if (BarcodeToProcess.BarcodeType == BarcodeType.Pricing)
                {
                    // Pricing barcodes match on price list and color sequence numbers rather than
                    // on a specific roll or item.
                    sql.CommandText += " AND (C.[PriceListSeqNum] = @P1 AND C.[ColorSeqNum] = @P2)";
                    SqlHelper.AddWithValue(sql, "@P1", BarcodeToProcess.PriceListSeqNum);
                    SqlHelper.AddWithValue(sql, "@P2", BarcodeToProcess.ColorSeqNum);
                }
                else
                {
                    // An unknown barcode type still runs a valid query but one that returns no
                    // rows, so the result is an empty list.
                    sql.CommandText += " AND (1 = 0)";
                }

                using (SqlDataReader rs = sql.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        foundInventory.Add(new FoundInventory(rs));
                    }
                }
                
                return foundInventory;
            }
        }
    }
}
