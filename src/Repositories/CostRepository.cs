/*
 * Imports the cost lines of an EC 832 product into ProdCost records on a price-list product. Add
 * filters each line, then derives the cost type, cost, minimum quantity and start date. It
 * compares the cost with the current one from the GetCurrentCost stored procedure and writes a
 * change-report row through ECProductImportContext. It then saves the record and updates the price
 * list's units. A unit price of -1 first closes earlier records through HandleNegativeCost and is
 * stored as cost 0. With CommCostToZero, very high costs also get an extra zero-cost record.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Contexts.EC;
namespace Zenlavo.Repositories
{
    public class CostRepository
    {
        public CostRepository(ECProductImportContext ecProductImportContext)
        {
            ECProductImportContext = ecProductImportContext;
        }
        public ECProductImportContext ECProductImportContext { get; set; }
        #region Add
        /// <summary>
        /// dlFob and a known uom act as filters, and effectiveDate is only the fallback start date.
        /// Every record saved is also added to product.ProdCosts.
        /// </summary>
        public void Add(int dlSeqNum, string dlFob, Product product, EC832Product ec832Product, Date effectiveDate, int impRpt, fcB2BUOMType uom
            , bool CommCostToZero)
        {
            ProdCost prc;
            foreach (Model.Common.EC_832ProdCost item in ec832Product.EC_832ProdCosts)
            {
                if (item.FOB.Trim() != dlFob.Trim()) { continue; } //do not import different FOB costs into ZENLAVO
                if (item.ErrorDate != null) { continue; }  //do not import if cost has error quotes in change date
                if (item.UnitPrice == 0) { continue; } //do not import if cost is zero.  PIDS does not support 0 costs. only 3.0353 XPricing does and some trading partners send the zeros
                if (item.BasisUnitCodeType == fcB2BUOMType.Pallet) { continue; } //do not import if Basis PO.09 is Pallet
                // An Unknown uom means no unit filter; any other value keeps only lines whose
                // UOMType matches.
                if (uom != fcB2BUOMType.Unknown)
                {
                    if (uom != item.UOMType) { continue; }
                }

                prc = new ProdCost();
                prc.PriceListSeqNum = product.SeqNum;

                // ColorSeqNum is 1 when the price code type is unknown and 2 otherwise.
                if (item.PriceCodeType == ElementId236.Unknown) { prc.ColorSeqNum = 1; }
                else { prc.ColorSeqNum = 2; }

                string rollQty = string.Empty;
                if (product.InventoryType == InventoryType.Roll)
                {
                    // For roll products, a carton or unknown basis is a cut price and leaves
                    // rollQty empty. Any other basis is a roll price and passes the line's
                    // quantity on to UpdatePriceListUnits.
                    if (item.BasisUnitCodeType == fcB2BUOMType.Carton || item.BasisUnitCodeType == fcB2BUOMType.Unknown)
                    {
                        prc.CostTypeFlag = CostTypeFlag.Cut;
                    }
                    else
                    {
                        prc.CostTypeFlag = CostTypeFlag.Roll;
                        rollQty = item.Quantity;
                    }
                }
                else
                {
                    prc.CostTypeFlag = CostTypeFlag.Unit;
                }
                prc.Cost = item.UnitPrice;

                //Convert for rolls when coming in as SF or SM or linear Meters
                if (product.InventoryType == InventoryType.Roll)
                {
                    if (item.UOMType == fcB2BUOMType.SquareFoot || item.UOMType == fcB2BUOMType.SquareMeter || item.UOMType == fcB2BUOMType.LinearMeter)
                    {
                        // Example: 1.50 per square foot is stored as 13.50.
                        prc.Cost = prc.Cost * 9;
                    }
                }


                double qty;
                // Quantity text becomes MinQty. Unparsable text gives 1, and anything below 1 is
                // raised to 1, so "0.5" and "" both end as 1.0.
                if (double.TryParse(item.Quantity, out qty))
                {
                    prc.MinQty = qty;
                }
                else
                {
                    prc.MinQty = 1.0;
                }
                if (prc.MinQty < 1) { prc.MinQty = 1.0; }

                // The start date is the first non-null of the line's effective, pending and promo
                // start dates, then the effectiveDate argument, then a new Date.
                if (item.EffectiveDate != null)
                {
                    prc.DateFrom = item.EffectiveDate;
                }
                else if (item.PendingDate != null)
                {
                    prc.DateFrom = item.PendingDate;
                }
                else if (item.PromoStartDate != null)
                {
                    prc.DateFrom = item.PromoStartDate;
                }
                else if (effectiveDate != null)
                {
                    prc.DateFrom = effectiveDate;
                }
                else
                {
                    prc.DateFrom = new Date();
                }

                // The test is on item.UnitPrice, so a -1 roll cost already multiplied to -9 is
                // still caught. HandleNegativeCost reads prc.DateFrom, so it must run after the
                // start date is chosen and before the cost is zeroed.
                if (item.UnitPrice == -1)
                {
                    HandleNegativeCost(prc);
                    prc.Cost = 0;
                }
                // DateTo comes only from the promo end date and may be null.
                prc.DateTo = item.PromoEndDate;
                if (!string.IsNullOrEmpty(item.Conversion))
                {
                    prc.Comment = $"Converted: {item.Conversion.Trim()}";
                }
                else
                {
                    prc.Comment = string.Empty;
                }
                prc.PackageType = item.BasisUnitCode.Trim();
                prc.PackageUOM = item.UOM.Trim();
                prc.ModifyDateTime = DateTime.Now;
                prc.InsertDateTime = DateTime.Now;
                prc.LastModifiedBy = DbLogon.Username;

                string pluralPackageUOM = item.UOM.Trim();
                // TC is used for truck loads and should be interpreted as TL in the CostChange Report
                if (pluralPackageUOM == "TC")
                {
                    pluralPackageUOM = "TL";
                }

                int costChange = 0;
                double perChange = 0;
                // Read before prc.Save, so the cost compared is the one already on file and not
                // the new record.
                double localCost = GetCurrentCost(prc.CostTypeFlag, prc.PriceListSeqNum);

                //if new cost is different and current cost is not zero then it is an existing item to the ZENLAVO database
                if (MathHelper.Round(localCost, 3) != MathHelper.Round(prc.Cost, 3) && MathHelper.Round(localCost, 3) != 0)
                {
                    costChange = 1;
                    // Example: current 10.00 and new 12.50 give 25.00, while new 8.00 gives
                    // -20.00. The condition above keeps localCost from being 0 here.
                    perChange = MathHelper.Round(((prc.Cost - localCost) / localCost * 100), 2);
                }

                int priceRebate = 0;
                if (item.PriceCode.Trim() == "PRP")
                {
                    priceRebate = 1;
                }

                // A report row is written for every imported line, with costChange 0 when the cost
                // is new or unchanged.
                ECProductImportContext.InsertECIMPChangeRptRecord(ec832Product, item, prc, impRpt, costChange, localCost, perChange, priceRebate);
                
                prc.Save(false);
                product.ProdCosts.Add(prc);
                // Units are updated with TL in place of TC and with rollQty, which is empty except
                // for roll-priced lines.
                ECProductImportContext.UpdatePriceListUnits(prc.PriceListSeqNum, pluralPackageUOM, rollQty);

                if (CommCostToZero == true)
                {
                    // Example: 999.994 rounds to 999.99 and qualifies, as does 10000, while 999.98
                    // does not.
                    if (prc.Cost > 9999 || MathHelper.Round(prc.Cost, 2) == 999.99)
                    {
                        //This entry adds the Zero Cost record when Commercial Product sent in as Net and converted to zero cost.
                        ProdCost prc2;
                        prc2 = new ProdCost(prc, true);
                        prc2.Cost = 0;
                        prc2.ColorSeqNum = 1;
                        prc2.Comment = "Zero Cost Record add based on System Option (Commercial Products)";
                        prc2.Save(false);
                        product.ProdCosts.Add(prc2);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// On existing ProdCost rows for ColorSeqNum 2, this price list and this cost type, sets
        /// DateTo to the new record's DateFrom and stamps a comment. The rows are selected by a
        /// DateTo parameter built from a null Date.
        /// </summary>
        private void HandleNegativeCost(ProdCost prodCost)
        {
            Date dateTo = null;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "UPDATE ProdCost SET [DateTo] = @DateFrom, [Comment] = @Comment WHERE [ColorSeqNum] = @ColorSeqNum AND [PriceListSeqNum] = @PriceListSeqNum AND [CostType] = @CostType AND [DateTo] = @DateTo";
                SqlHelper.AddWithValue(cmd, "@DateFrom", prodCost.DateFrom);
                SqlHelper.AddWithValue(cmd, "@Comment", "DateTo set no cost avail for cost type: EC -1");
                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", 2);
                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", prodCost.PriceListSeqNum);
                SqlHelper.AddWithValue(cmd, "@CostType", prodCost.CostType);
                SqlHelper.AddWithValue(cmd, "@DateTo", dateTo);
                cmd.ExecuteNonQuery();
            }
        }
        private double GetCurrentCost(CostTypeFlag costType, int priceListSeqNum)
        {
            double retVal = 0D;            
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "GetCurrentCost";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlHelper.AddWithValue(cmd, "@SNum", priceListSeqNum);
                SqlHelper.AddWithValue(cmd, "@CostType", CostTypeHelper.Get(costType));
                SqlHelper.AddWithValue(cmd, "@Dat", new Date());
                // @Result is SqlDbType.Real, a 4-byte float, so the value has single precision;
                // Add compares it only after rounding to 3 places.
                SqlParameter p = cmd.Parameters.Add("@Result", SqlDbType.Real);
                cmd.Parameters["@Result"].Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                retVal = Convert.ToDouble(p.Value);
            }
            return retVal;
        }
    }
}
