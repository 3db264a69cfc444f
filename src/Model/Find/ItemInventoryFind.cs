/*
 * Holds the search criteria for item inventory, and ApplyFilters turns each one into a clause on
 * the inventory view through the inherited clause helpers. It then appends a quantity-available
 * test straight onto the command text. Reset sets every criterion back to null and runs from the
 * constructor, so a new instance starts with none set. Product codes go through the range-limited
 * helper or a plain IN list, depending on ApplyRangeLimits. The quantity test is added on every
 * call, so results are limited to a positive quantity unless ShowZeroAvailableInventory is true.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Find
{
    public class ItemInventoryFind : AbstractFindFilter
    {
        public ItemInventoryFind() : base("rf_fv_InventoryItems", CriteriaIDColumn.SystemRefNum, "IF")
        {
            Reset();
        }

        /// <summary>
        /// Returns null, so this find has no refresh-list column.
        /// </summary>
        protected override string RefreshListColumn => null;

		#region find conditions
        public List<Int32> Stores { get; set; }
        public List<string> ProductCodes { get; set; }
     
		public string Manufacturer { get; set; }
		public string Supplier { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }
        public string ItemNumber { get; set; }
        public string RunLot { get; set; }

        public double? Width { get; set; }
        public double? Length { get; set; }
        public string PurchaseOrderNumber { get; set; }
		public string Sidemark { get; set; }
		public string Location { get; set; }
        public ValueRange<Zenlavo.Model.Types.Date> DateReceived { get; set; }
        public ValueRange<double?> QuantityAvailable { get; set; }
        public ValueRange<double?> GrossCost { get; set; }
		public string Collection { get; set; }
		public string PrivateCollection { get; set; }
		public string ColorNumber { get; set; }
		public string InvoiceNumber { get; set; }
		public string SerialNumber { get; set; }
		public int? Fiber { get; set; }
		public int? CountryOfOrigin { get; set; }
		public int? PriceCode { get; set; }
		public string Construction { get; set; }
		public int? SystemRefNumber { get; set; }
        public bool? ShowZeroAvailableInventory { get; set; }
        #endregion
       
        /// <summary>
        /// Sets every criterion, including the lists and ranges, to null;
        /// ShowZeroAvailableInventory going back to null means the next ApplyFilters hides
        /// zero-quantity rows again.
        /// </summary>
        public override void Reset()
        {
            Stores = null;
            ProductCodes = null;
            Manufacturer = null;
            Supplier = null;
            Style = null;
            Color = null;
            ItemNumber = null;
            RunLot = null;
            Width = null;
            Length = null;
            PurchaseOrderNumber = null;
            Sidemark = null;
            Location = null;
            DateReceived = null;
            QuantityAvailable = null;
            GrossCost = null;
            Collection = null;
            PrivateCollection = null;
            ColorNumber = null;
            InvoiceNumber = null;
            SerialNumber = null;
            Fiber = null;
            CountryOfOrigin = null;
            PriceCode = null;
            Construction = null;
            SystemRefNumber = null;
            ShowZeroAvailableInventory = null;
        }

        protected override void ApplyFilters()
        {
            AddInClause(ItemInventory.CN_Store, Stores, true, false);
            // With ApplyRangeLimits set, the codes go through the helper that takes the Item
            // inventory type; otherwise they become a plain IN list on the product code column.
            if (ApplyRangeLimits)
            {
                ApplyFilteredProductCodes(ItemInventory.CN_Pr_Code, ProductCodes, InventoryTypeForFind.Item, false);
            }
            else
            {
                AddInClause(ItemInventory.CN_Pr_Code, ProductCodes, true, false);
            }

            AddLikeClause(ItemInventory.CN_Manf, Manufacturer, false, false); 
			AddLikeClause(ItemInventory.CN_Supplier, Supplier, false, false);
            AddLikeClause(ItemInventory.CN_Style, Style, false, false);
            AddLikeClause(ItemInventory.CN_Color, Color, false, false);
            AddLikeClause(ItemInventory.CN_Item_Num, ItemNumber, false, false);
            AddLikeClause(ItemInventory.CN_RunLot, RunLot, false, false);

            // Width and Length use the equality helper rather than the LIKE helper used for the
            // text fields, so they match only an exact value.
            AddEqualsClause(ItemInventory.CN_ItemWidth, Width, false);
            AddEqualsClause(ItemInventory.CN_ItemLength, Length, false);
			AddLikeClause(ItemInventory.CN_PONumber, PurchaseOrderNumber, false, false);
			AddLikeClause(ItemInventory.CN_Sidemark, Sidemark, false, false);
            AddLikeClause(ItemInventory.CN_Location, Location, false, false);
            // The three ValueRange criteria use the range helper; Reset leaves them null rather
            // than empty ranges.
            AddRangeClause(ItemInventory.CN_Date_Rcvd, DateReceived);
			AddRangeClause(ItemInventory.CN_Qty_Avail, QuantityAvailable);
			AddRangeClause(ItemInventory.CN_Grs_Cost, GrossCost);
			AddLikeClause(ItemInventory.CN_Collection, Collection, false, false);
			AddLikeClause(ItemInventory.CN_PrivCollection, PrivateCollection, false, false);
			AddLikeClause(ItemInventory.CN_ColorNum, ColorNumber, false, false);
			AddLikeClause(ItemInventory.CN_Inv_Num, InvoiceNumber, false, false);
			AddLikeClause(ItemInventory.CN_SerialNo, SerialNumber, false, false);
			AddEqualsClause(ItemInventory.CN_FiberType, Fiber);
            AddEqualsClause(ItemInventory.CN_CountryofOrigin, CountryOfOrigin, false);
            AddEqualsClause(ItemInventory.CN_PriceCode, PriceCode, false); 
			AddLikeClause(ItemInventory.CN_Construction, Construction, false, false);
			AddEqualsClause(ItemInventory.CN_SystemRefNum, SystemRefNumber);

            // Only an explicit true widens the test to >= 0. Null and false both fall through to >
            // 0, so zero-quantity rows are hidden by default and negative quantities are excluded
            // in every case. The text starts with " AND ", so it has to follow a condition already
            // present in CommandText.
            if (ShowZeroAvailableInventory.HasValue)
            {
                if (ShowZeroAvailableInventory.Value)
                {
                    SqlCommand.CommandText += " AND [" + ItemInventory.CN_Qty_Avail + "]>=0";
                    // Returning here skips the > 0 append below; without it both tests would be
                    // added and the stricter > 0 one would decide.
                    return;
                }
            }
            SqlCommand.CommandText += " AND [" + ItemInventory.CN_Qty_Avail + "]>0";
            
        }

    }
}
