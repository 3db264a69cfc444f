/*
 * Holds roll-inventory search criteria, and ApplyFilters turns them into clauses on the inventory
 * rolls view through the inherited helpers. It ends with a test on the available amount, appended
 * to the command text. Reset sets every criterion to null and runs from the constructor. Product
 * codes are applied twice: through the range-limited helper on the price-list product code column
 * with the Material type, then as a plain IN list on the roll's own product code column. The
 * amount test hides rows at zero or below unless ShowZeroAvailableInventory is true.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
namespace Zenlavo.Model.Find
{
    public class RollInventoryFind : AbstractFindFilter
    {
        public RollInventoryFind() : base(SqlViewName.rf_fv_InventoryRolls, CriteriaIDColumn.SeqNum, "RF")
        {
            Reset();
        }

        #region find conditions
        public List<int> Stores { get; set; }
        public List<string> ProductCodes { get; set; }
        
       
		public string Manufacturer { get; set; }
		public string Supplier { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }
		public string RollNumber { get; set; }
		public string DyeLot { get; set; }	
        public double? Width { get; set; }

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

        public bool? ShowZeroAvailableInventory { get; set; }

		#endregion

		/// <summary>
		/// Sets every criterion to null; ShowZeroAvailableInventory going back to null restores the
		/// &gt; 0 default in ApplyFilters.
		/// </summary>
		public override void Reset()
        {
            Stores = null;
            ProductCodes = null;

            Manufacturer = null;
            Supplier = null;
            Style = null;
            Color = null;
            RollNumber = null;
            DyeLot = null;
            Width = null;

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

            ShowZeroAvailableInventory = null;
		}

        /// <summary>
        /// Null means this find has no refresh-list column.
        /// </summary>
        protected override string RefreshListColumn => null;

        protected override void ApplyFilters()
        {
            // Both product-code calls run on every ApplyFilters, unlike the item find, which picks
            // one of them by ApplyRangeLimits.
            ApplyFilteredProductCodes(PriceList.CN_Pr_Code, ProductCodes, InventoryTypeForFind.Material, false);
            AddInClause(RollInventory.CN_Pr_Code, ProductCodes, true, false);

            AddLikeClause(RollInventory.CN_Manf, Manufacturer, false, false);
			AddLikeClause(RollInventory.CN_Supplier, Supplier, false, false);
			AddLikeClause(RollInventory.CN_Style, Style, false, false);
			AddLikeClause(RollInventory.CN_Color, Color, false, false);
			AddLikeClause(RollInventory.CN_Roll_Num, RollNumber, false, false);
            AddLikeClause(RollInventory.CN_Dye_Lot, DyeLot, false, false);
            // Width uses the equality helper, so it is matched exactly rather than by pattern.
            AddEqualsClause(RollInventory.CN_Width, Width, false);

            AddLikeClause(RollInventory.CN_PONumber, PurchaseOrderNumber, false, false);
			AddLikeClause(RollInventory.CN_Sidemark, Sidemark, false, false);
			AddLikeClause(RollInventory.CN_Location, Location, false, false);
			AddRangeClause(RollInventory.CN_Date_Rcvd, DateReceived);
			AddRangeClause(RollInventory.CN_Amt_Avail, QuantityAvailable);
			AddRangeClause(RollInventory.CN_Grs_Cost, GrossCost);
			AddLikeClause(RollInventory.CN_Collection, Collection, false, false);
			AddLikeClause(RollInventory.CN_PrivCollection, PrivateCollection, false, false);
			AddLikeClause(RollInventory.CN_ColorNum, ColorNumber, false, false);
			AddLikeClause(RollInventory.CN_Inv_Num, InvoiceNumber, false, false);
			AddLikeClause(RollInventory.CN_SerialNo, SerialNumber, false, false);
			AddEqualsClause(RollInventory.CN_FiberType, Fiber);
			// Only an explicit true gives >= 0; null and false both reach the > 0 line, and
			// negative amounts are excluded either way. The appended text begins with " AND ", so
			// CommandText must already hold a condition.
			if (ShowZeroAvailableInventory.HasValue)
			{
                if (ShowZeroAvailableInventory.Value)
                {
					SqlCommand.CommandText += " AND [" + RollInventory.CN_Amt_Avail + "]>=0";
                    // Returning here skips the > 0 test, which would otherwise be added as well
                    // and exclude zero rows.
                    return;
                }
            }
            SqlCommand.CommandText += " AND [" + RollInventory.CN_Amt_Avail + "]>0";
		}
    }
}
