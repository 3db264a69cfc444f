/*
 * Loads a product's price-list costs from the database into a JSON-serializable row. GetCost first
 * looks up the product's inventory type, which picks the query and how the reader constructor
 * reads its columns. For roll products it also fills MinimumRollQuantity through GetMinimum.
 * GetCost returns null when the inventory type is not roll, item or service, or when any step
 * throws.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Products
{
    [JsonObject]
    public class ProductGetCostDataRow
    {
        [JsonProperty]
        public Double RollCost { get; set; }
        [JsonProperty]
        public Double SpecialRoll { get; set; }
        [JsonProperty]
        public Double CutCost { get; set; }
        [JsonProperty]
        public Double SpecialCut { get; set; }
        [JsonProperty]
        public Double MinimumRollQuantity { get; set; }

        public ProductGetCostDataRow()
        {
            this.RollCost = this.SpecialRoll = this.CutCost = this.SpecialCut = this.MinimumRollQuantity = 0;
        }

        /// <summary>
        /// Columns are read by position, so Roll_Price and SpecialRoll must come first and, when
        /// isUnit is false, Cut_Price and SpecialCut third and fourth; each price is passed through
        /// MathHelper.RoundCost.
        /// </summary>
        public ProductGetCostDataRow(SqlDataReader rs, Boolean isUnit)
        { 
            this.RollCost = MathHelper.RoundCost( rs.GetDouble(0) );
            this.SpecialRoll = MathHelper.RoundCost( rs.GetDouble(1));

            if (!isUnit)
            {
                this.CutCost = MathHelper.RoundCost(rs.GetDouble(2));
                this.SpecialCut = MathHelper.RoundCost(rs.GetDouble(3));
            }
            else
            {
                // -1 marks cut prices as not applicable for unit products, whose query returns
                // only two columns.
                this.CutCost = -1;
                this.SpecialCut = -1;
            }

            // GetCost sets the minimum afterwards for roll products; other types keep 0.
            this.MinimumRollQuantity = 0;
        }

        public static ProductGetCostDataRow GetCost(int productSeqNum)
        {
            ProductGetCostDataRow retVal = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // Item and service products share the two-column query and are read with
                    // isUnit set to true.
                    var invType = Product.GetInventoryType(productSeqNum);

                    if (invType == InventoryType.Roll)
                    {
                        cmd.CommandText = @"Select Roll_Price, SpecialRoll, Cut_Price, SpecialCut 
                               From PriceList 
                               Where SeqNum = @P1";
                        cmd.Parameters.AddWithValue("@P1", productSeqNum);

                        using (var rs = cmd.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                retVal = new ProductGetCostDataRow(rs, false);
                            }
                        }

                        // The minimum is read with a new command after the reader is disposed.
                        retVal.MinimumRollQuantity = GetMinimum(productSeqNum, CostTypeFlag.Roll);
                    }
                    else if (invType == InventoryType.Item || invType == InventoryType.Service)
                    {
                        cmd.CommandText = @"Select Roll_Price, SpecialRoll
                               From PriceList 
                               Where SeqNum = @P1";
                        cmd.Parameters.AddWithValue("@P1", productSeqNum);

                        using (var rs = cmd.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                retVal = new ProductGetCostDataRow(rs, true);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Callers see a database or lookup failure as null rather than as an exception.
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the MinQty of one ProdCost row for this product and cost type: not deleted,
        /// starting on or before today and with an empty end date. The descending sort makes Top 1
        /// pick the latest DateFrom, then the latest ModifyDateTime, then the highest Seqnum.
        /// </summary>
        private static double GetMinimum(int productSeqNum, CostTypeFlag costTypeFlag)
        {
            double retVal = 0;
            Date date = new Date(DateTime.Now);

            using (var cmd = DbLogon.SqlCommand)
            {
                cmd.Parameters.AddWithValue("@Deleted", 0);
                cmd.Parameters.AddWithValue("@PSN", productSeqNum);
                cmd.Parameters.AddWithValue("@CostType", CostTypeHelper.Get(costTypeFlag));
                // Dates are compared as text, so this string must match the stored DateFrom
                // format.
                cmd.Parameters.AddWithValue("@Date", date.ToString());
                cmd.Parameters.AddWithValue("@BlankDate", "");
                cmd.CommandText = "SELECT Top 1 MinQty " +
                                  "FROM ProdCost WITH (NOLOCK) " +
                                  "WHERE Deleted = @Deleted AND PricelistSeqNum = @PSN AND CostType = @CostType AND " +
                                        "DateFrom <= @Date AND DateTo = @BlankDate " +
                                  "ORDER BY PriceListSeqNum DESC, DateFrom DESC, ModifyDateTime DESC, Seqnum DESC";

                // The minimum is rounded the same way as the prices.
                retVal = MathHelper.RoundCost(SqlHelper.ExecuteScalar<Double>(cmd, 0));
            }

            return retVal;
        }
    }
}
