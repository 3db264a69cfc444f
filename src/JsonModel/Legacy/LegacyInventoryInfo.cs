/*
 * Builds display-oriented inventory rows for one location by running a UNION over ItemInventory
 * and RollInventory, each joined to its purchase order line. GetForLocation fills optional store
 * and date filters into format placeholders in the SQL and then sends each row to the private
 * reader constructor. That constructor checks the product code: for roll goods it keeps the
 * quantity columns as lengths and derives amounts from length and width, and for other goods it
 * takes the amounts directly. It also adjusts units and price for display, derives a purchase
 * order status and blanks the warehouse default location marker.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// This is for our frontend designs, exposes less and recreates some columns in ways the new 
    /// UI would like to see it.
    /// </summary>
    [JsonObject]
    public class LegacyInventoryInfo
    {
        /// <summary>
        /// Sets every property to an empty string, zero, null or PurchaseOrderStatus.Unkown; the
        /// reader constructor runs this first and then overwrites the properties.
        /// </summary>
        [JsonConstructor]        
        private LegacyInventoryInfo()
        {
            SeqNum = 0;
            SystemRefNum = 0;
            Supplier = "";
            RollItemNumber = "";
            Style = "";
            Color = "";
            Width = 0;
            Amount = 0;
            AmountUsed = 0;
            AmountReserved = 0;
            AmountAvailable = 0;
            AmountLength = 0;
            AmountUsedLength = 0;
            AmountReservedLength = 0;
            AmountAvailableLength = 0;
            Units = "";
            ProductCode = "";
            DateReceived = null;
            Location = "";
            Store = 0;
            Price = 0;
            Manufacturer = "";
            DyeLot = "";
            PurchaseOrderStatus = PurchaseOrderStatus.Unkown;
            PoNumber = "";
            PoLine = 0;
            Sidemark = "";
            IsInventoryCosted = false;
        }

        private LegacyInventoryInfo(SqlDataReader rs) : this()
        {
            // Ordinals follow the SELECT in GetForLocation; both halves of the UNION must keep the
            // same column order for these indexes to read the right values.
            SeqNum = rs.GetInt32(0);
            SystemRefNum = rs.GetInt32(1);
            Supplier = rs.GetString(2);
            RollItemNumber = rs.GetString(3);
            Style = rs.GetString(4);
            Color = rs.GetString(5);
            ProductCode = rs.GetString(8);

            // The branch is chosen by product code and not by source table. For roll goods, column
            // 6 (received quantity or Beg_Length) and columns 12 to 14 are stored as lengths and
            // column 11 as the width. For ItemInventory rows, column 11 is the literal 0.0.
            if (UnitQuantityConversionHelper.IsRollGoods(ProductCode))
            {
                Width = rs.GetDouble(11);
                AmountLength = rs.GetDouble(6);
                AmountUsedLength = rs.GetDouble(12);
                AmountReservedLength = rs.GetDouble(13);
                AmountAvailableLength = rs.GetDouble(14);

                // Each amount is computed from its length and the shared Width by the helper for
                // this product code, with 0 as the last argument; a Width of 0 comes from item
                // rows and feeds straight into that calculation.
                Amount = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(ProductCode, AmountLength, Width, 0);
                AmountUsed = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(ProductCode, AmountUsedLength, Width, 0);
                AmountReserved = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(ProductCode, AmountReservedLength, Width, 0);
                AmountAvailable = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(ProductCode, AmountAvailableLength, Width, 0);
            }
            else
            {
                // For goods that are not roll goods, the width and length fields stay at zero, and
                // the quantity columns are used directly as amounts.
                Width = 0;
                AmountLength = 0;
                AmountUsedLength = 0;
                AmountReservedLength = 0;
                AmountAvailableLength = 0;

                Amount = rs.GetDouble(6);
                AmountUsed = rs.GetDouble(12);
                AmountReserved = rs.GetDouble(13);
                AmountAvailable = rs.GetDouble(14);
            }

            // Units and price go through display adjustments keyed on the product code. Roll rows
            // always arrive with units 'SY' from the query.
            Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(ProductCode, rs.GetString(7));
            DateReceived = Date.DateFromString(rs.GetString(9));

            Store = rs.GetInt32(15);
            Price = UnitQuantityConversionHelper.AdjustPriceToDisplay(ProductCode, rs.GetDouble(16));
            Manufacturer = rs.GetString(17);
            DyeLot = rs.GetString(18);
            PoNumber = rs.GetString(22);
            PoLine = rs.GetInt32(23);
            // The status is derived from the purchase order's Status, OrderedBy and TakenBy
            // columns together with its number and line. Rows with no matching order pass empty
            // strings and 0 here because of the COALESCE calls in the query.
            PurchaseOrderStatus = PurchaseOrderStatusHelper.GetStatus(rs.GetString(19), rs.GetString(20), rs.GetString(21), PoNumber, PoLine);

            Location = rs.GetString(10);
            // The marker is matched exactly. Because the query filters on Location=@Location, it
            // only appears when the caller asked for the marker location, and those rows come back
            // with an empty Location.
            if (Location == WAREHOUSE_DEFAULT_LOCATION)
            {
                Location = "";
            }

            Sidemark = rs.GetString(24);
            // An inventory row counts as costed when its Inv_Num column is not empty.
            IsInventoryCosted = !String.IsNullOrEmpty(rs.GetString(25));
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public int SystemRefNum { get; private set; }

        [JsonProperty]
        public string Supplier { get; private set; }

        [JsonProperty]
        public string RollItemNumber { get; private set; }

        [JsonProperty]
        public string Style { get; private set; }

        [JsonProperty]
        public string Color { get; private set; }

        /// <summary>
        /// May be unset, if the item is not roll goods this will be zero (as will the lengths)
        /// </summary>
        [JsonProperty]
        public double Width { get; private set; }

        [JsonProperty]
        public double Amount { get; private set; }

        [JsonProperty]
        public double AmountUsed { get; private set; }

        [JsonProperty]
        public double AmountReserved { get; private set; }

        [JsonProperty]
        public double AmountAvailable { get; private set; }

        /// <summary>
        /// May be unset, if the item is not roll goods this will be zero
        /// </summary>
        [JsonProperty]
        public double AmountLength { get; private set; }

        /// <summary>
        /// May be unset, if the item is not roll goods this will be zero
        /// </summary>
        [JsonProperty]
        public double AmountUsedLength { get; private set; }

        /// <summary>
        /// May be unset, if the item is not roll goods this will be zero
        /// </summary>
        [JsonProperty]
        public double AmountReservedLength { get; private set; }
        
        /// <summary>
        /// May be unset, if the item is not roll goods this will be zero
        /// </summary>
        [JsonProperty]
        public double AmountAvailableLength { get; private set; }

        [JsonProperty]
        public string Units { get; private set; }

        [JsonProperty]
        public string ProductCode { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateReceived { get; private set; }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public string Location { get; private set; }

        [JsonProperty]
        public double Price { get; private set; }

        [JsonProperty]
        public string Manufacturer { get; private set; }

        [JsonProperty]
        public string DyeLot { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.PurchaseOrderStatus.Unkown)]
        public PurchaseOrderStatus PurchaseOrderStatus { get; private set; }

        [JsonProperty]
        public string PoNumber { get; private set; }

        [JsonProperty]
        public int PoLine { get; private set; }

        [JsonProperty]
        public string Sidemark { get; private set; }

        [JsonProperty]
        public bool IsInventoryCosted { get; private set; }

        #region Static
        /// <summary>
        /// Location value that GetForLocation's rows report as an empty string instead of showing
        /// it.
        /// </summary>
        public static readonly string WAREHOUSE_DEFAULT_LOCATION = "*!*#HERE#*!*";

        /// <summary>
        /// Passing a store of -1 leaves out the store filter, and a null dateReceived leaves out
        /// the date filter; in both halves, rows with an empty Date_Rcvd are always excluded.
        /// </summary>
        public static List<LegacyInventoryInfo> GetForLocation(string location, int store = -1, Date dateReceived = null)
        {
            var list = new List<LegacyInventoryInfo>();
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    // Purchase orders are matched by PoNum followed by PoLine padded to four
                    // digits, so PoNum "A12" with PoLine 7 matches PONumber "A120007". UNION drops
                    // rows that are identical in every column, and the {0} and {1} mark where
                    // extra filters go for the item and roll halves.
                    cmd.CommandText = @"SELECT I.[SeqNum],I.[SystemRefNum],I.[Supplier],I.[Item_Num],I.[Style],I.[Color],I.[Qty_Rcvd],I.[Units],I.[Pr_Code],I.[Date_Rcvd],I.[Location],0.0,I.[Qty_Used],I.[Qty_Resv],I.[Qty_Avail],I.[Store],I.[Unit_Price],I.[Manf],'' AS[Dye_Lot],COALESCE(P.[Status], ''),COALESCE(P.[OrderedBy], ''),COALESCE(P.[TakenBy], ''),COALESCE(P.[PoNum], ''),COALESCE(P.[PoLine], CAST(0 AS INT)),I.[Sidemark],I.[Inv_Num] FROM [dbo].[ItemInventory] I WITH(NOLOCK) LEFT OUTER JOIN [dbo].[PurOrder] P WITH(NOLOCK) ON CONCAT(P.[PoNum], RIGHT(CONCAT('0000', P.[PoLine]), 4))= I.[PONumber] WHERE I.[Date_Rcvd]<>'' AND I.[Location]=@Location {0} UNION SELECT R.[SeqNum],0 AS[SystemRefNum],R.[Supplier],R.[Roll_Num],R.[Style],R.[Color],R.[Beg_Length],'SY',R.[Pr_Code],R.[Date_Rcvd],R.[Location],R.[Width],R.[Amt_Used],R.[Amt_Resv],R.[Amt_Avail],R.[Store],R.[Unit_Price],R.[Manf],R.[Dye_Lot],COALESCE(P.[Status], ''),COALESCE(P.[OrderedBy], ''),COALESCE(P.[TakenBy], ''),COALESCE(P.[PoNum], ''),COALESCE(P.[PoLine], CAST(0 AS INT)),R.[Sidemark],R.[Inv_Num] FROM [dbo].[RollInventory] R WITH(NOLOCK) LEFT OUTER JOIN [dbo].[PurOrder] P WITH(NOLOCK) ON CONCAT(P.[PoNum], RIGHT(CONCAT('0000', P.[PoLine]), 4))= R.[PONumber] WHERE R.[Date_Rcvd]<> '' AND R.[Location]=@Location {1} ";

                    SqlHelper.AddWithValue(cmd, "@Location", System.Data.SqlDbType.VarChar, 13, location);

                    if (store != -1)
                    {
                        // Each inserted filter ends with the same placeholder again, so a later
                        // Format call can add more. With store 5 and no date, this pass gives "...
                        // AND I.[Store]=@Store {0}", and the final pass clears the placeholder.
                        // The store filter must come before the date filter, because the date
                        // filter does not bring the placeholders back.
                        cmd.CommandText = String.Format(cmd.CommandText, @" AND I.[Store]=@Store {0} ", @" AND R.[Store]=@Store {1} ");
                        SqlHelper.AddWithValue(cmd, "@Store", store);
                    }

                    if (dateReceived != null)
                    {
                        cmd.CommandText = String.Format(cmd.CommandText, @" AND I.[Date_Rcvd]=@Date ", @" AND R.[Date_Rcvd]=@Date ");
                        SqlHelper.AddWithValue(cmd, "@Date", dateReceived);
                    }
                    // Replaces whatever placeholders remain with nothing. The SQL must contain no
                    // other braces, because String.Format would throw on them and the catch would
                    // return an empty list.
                    cmd.CommandText = String.Format(cmd.CommandText, "", "");

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new LegacyInventoryInfo(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a database error, a NULL in a column read with GetString or
                // a format error, discards rows already read and returns an empty list.
                list = new List<LegacyInventoryInfo>();
            }

            return list;
        }
        #endregion

        /// <summary>
        /// Shown as style and color, for example "Plush / Beige".
        /// </summary>
        public override string ToString()
        {
            return Style + " / " + Color;
        }
    }
}
