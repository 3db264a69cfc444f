/*
 * Works out a BidPro estimate line's total, unit price and included GST from either its actual or
 * its allowed fields. Total copies the chosen field set, recalculates per-unit use tax and
 * overhead, and folds cost, freight, load, overhead and use tax into a loaded unit cost through
 * CalculateCost. The line's lock mode then sets the price in one of three ways: a fixed bias
 * price, a price from a gross-profit percent, or a price backed out of a locked total. A
 * tax-inclusive variant for Australia and New Zealand splits GST out using GetGSTTaxRate.
 * RoundErrorCorrect lets stored values survive small recalculation drift, and the three results
 * come back in a LineTotalInfo.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.BidPro
{
    public static class BidProLineTotaler
    {
        /// <summary>
        /// InActual picks the Actual* fields when true and the Allowed* fields when false; only the
        /// local copies are changed, and this method assigns no field of bpLine.
        /// </summary>
        static public LineTotalInfo Total( BidProEstimate bpEstimate, BidProLine bpLine, bool InActual )
        {
            double InQty = InActual ? bpLine.ActualQuantity : bpLine.AllowedQuantity;
            double InCost = InActual ? bpLine.ActualCost : bpLine.AllowedCost;
            double InFreight = InActual ? bpLine.ActualFreight : bpLine.AllowedFreight;
            double InLoad = InActual ? bpLine.ActualLoad : bpLine.AllowedLoad;
            double InUseTax = InActual ? bpLine.ActualUseTax : bpLine.AllowedUseTax;
            double InOverhead = InActual ? bpLine.ActualOverhead : bpLine.AllowedOverhead;
            double InGSTIncluded = InActual ? bpLine.ActualGSTIncluded : bpLine.AllowedGSTIncluded;
            double InPrice = InActual ? bpLine.ActualPrice : bpLine.AllowedPrice;
            double InGrossProfit = InActual ? bpLine.ActualGrossProfit : bpLine.AllowedGrossProfit;
            double InTotal = InActual ? bpLine.ActualTotal : bpLine.AllowedTotal;
            bool IsTaxable = InActual ? bpLine.UseTaxLine : bpLine.UseTaxLine;
            double InGrossProfitPercent = InActual ? bpLine.ActualOverheadPercent : bpLine.AllowedOverheadPercent;
            bool InLockTotal = InActual ? bpLine.LockActualTotal : bpLine.LockAllowedTotal;
            // InBiasLock holds a PriceLock value as a byte; below it is compared against
            // PriceLock.BiasPrice, BiasPercent and LockTotal.
            byte InBiasLock = InActual ? bpLine.ActualBiasLock : bpLine.AllowedBiasLock;

            Country countryCode = DbLogon.SystemConfiguration.CommonSettings.CountryCode;
            InventoryType inventoryType = ProdCode.InvType(bpLine.Pr_Code);

            double Price = 0;
            double Cost = 0;
            bool TaxInclusive = false;
            double OutTotal = 0;
            double OutPrice = 0;
            double OutGSTAmount = 0;
            double OutGSTAmountPercent = 0;
            double OutPercentGP = 0;
            // Unit scale for roll goods. It is 9.0 when square-foot calculations or linear-meter
            // roll units are on, otherwise 1.0. Prices are rounded per scaled unit and then
            // multiplied back by it.
            double taxIncSqft = 1.0;
            if (inventoryType == InventoryType.Roll)
            {
                if (DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations || DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits==RollGoodUnits.LinearMeter)
                {
                    taxIncSqft = 9.0;
                }
            }

            // Service lines keep the use tax stored on the line. For other lines it is recomputed
            // on the extended cost, with a taxable base of zero when the line is not a use-tax
            // line, and then divided by the quantity to give a per-unit figure. A zero quantity
            // skips this step to avoid dividing by zero, which leaves the stored value.
            if (inventoryType != InventoryType.Service)
            {
                // calculate usetax
                if (InQty != 0)
                    InUseTax = OrderTotaler.CalculateUseTax(bpEstimate.Store, bpEstimate.ProjectCity, bpEstimate.ProjectState, bpEstimate.ProjectZip, bpEstimate.HasServiceLines(), bpEstimate.CustomerTaxStatus, InCost * InQty, IsTaxable ? InCost * InQty : 0) / InQty;
            }

            // Overhead is the markup that lifts cost to the given margin: cost 10.00 at 20 percent
            // gives 10 / 0.8 - 10 = 2.50 per unit. A percent of 100 makes the divisor zero.
            InOverhead = (InCost / (1 - InGrossProfitPercent / 100)) - InCost;

            // Roll quantities are cut to two decimals only when neither square-foot calculations
            // nor linear-meter units are in use.
            if (inventoryType==InventoryType.Roll && DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations==false && DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits!=RollGoodUnits.LinearMeter)
            {
                InQty = MathHelper.Round(InQty, 2);
            }

            // The estimate's tax-inclusive flag takes effect only for Australia and New Zealand;
            // elsewhere pricing stays tax-exclusive.
            if (bpEstimate.TaxInclusive)
            {
                if (countryCode == Country.Australia || countryCode == Country.NewZealand)
                    TaxInclusive = true;
            }

            // TotCost is the full loaded cost of the line, and InCost becomes the loaded cost per
            // unit. With a zero quantity the cost of a single unit is used, so a bias-percent
            // price can still be derived.
            double TotCost = 0;
            if (InQty != 0)
            {
                TotCost = CalculateCost(InQty, InCost, InFreight, InLoad, InOverhead, InUseTax);
                InCost = TotCost / InQty;
            }
            else
            {
                TotCost = CalculateCost(1, InCost, InFreight, InLoad, InOverhead, InUseTax);
                InCost = TotCost;
            }
            InCost = MathHelper.Round(InCost, 2);
            // Bias price keeps the entered unit price; bias percent derives the price from the
            // loaded unit cost and InGrossProfit.
            if (InBiasLock == (byte)PriceLock.BiasPrice || InBiasLock == (byte)PriceLock.BiasPercent)
            {
                if (TaxInclusive == false)
                {
                    if (InBiasLock == (byte)PriceLock.BiasPrice)
                    {
                        Price = MathHelper.Round(InPrice, 2);
                    }
                    else
                    if (InBiasLock == (byte)PriceLock.BiasPercent)
                    {
                        // Example with scale 9: a loaded unit cost of 27.00 at 25 percent gives 27
                        // / 9 = 3.00, then 3.00 / 0.75 = 4.00, then times 9 = 36.00.
                        Price = MathHelper.Round(InCost / taxIncSqft / (1 - InGrossProfit / 100), 2) * taxIncSqft;
                    }
                    Price = RoundErrorCorrect(bpLine, InPrice, Price);
                    InGSTIncluded = 0;
                    // Cost here is the extended sell amount, quantity times price, with each
                    // rounded per scaled unit. Quantity 10 at price 4.00 with scale 1 gives 40.00.
                    Cost = MathHelper.Round(MathHelper.Round(InQty*taxIncSqft, 4) * MathHelper.Round(Price/taxIncSqft, 2), 2);
                    // OutGSTAmountPercent ends up as the margin on sell: 40.00 sell against 30.00
                    // loaded cost gives 25. A zero quantity falls back to InGrossProfit instead of
                    // the ratio, and a zero price gives zero.
                    if (Price == 0)
                        OutGSTAmountPercent = 0;
                    else if (InQty == 0 && InBiasLock == (byte)PriceLock.BiasPercent)
                        OutGSTAmountPercent = InGrossProfit;
                    else if (InQty == 0 && InBiasLock == (byte)PriceLock.BiasPrice)
                        OutGSTAmountPercent = InGrossProfit;
                    else
                        OutGSTAmountPercent = MathHelper.Round(((Cost - TotCost) / Cost) * 100, 2);
                }
                else
                {
                    if (InBiasLock == (byte)PriceLock.BiasPrice)
                    {
                        Price = MathHelper.Round(InPrice, 2);
                    }
                    else
                    if (InBiasLock == (byte)PriceLock.BiasPercent)
                    {
                        Price = MathHelper.Round(InCost / taxIncSqft / (1 - InGrossProfit / 100), 2) * taxIncSqft;
                    }
                    Price = RoundErrorCorrect(bpLine, InPrice, Price);

                    double countryGST=0;
                    countryGST = GetGSTTaxRate(bpEstimate);
                    // The rate is applied as 1 + rate, so a rate of 0.10 means ten percent.
                    // Quantity 10 at 4.00 becomes 10 x 4.40 = 44.00, of which 44.00 - 40.00 = 4.00
                    // is GST and 40.00 remains as the ex-GST amount.
                    Cost = MathHelper.Round(MathHelper.Round(InQty * taxIncSqft, 4) * MathHelper.Round(Price * (1 + countryGST) / taxIncSqft, 2), 2);
                    InGSTIncluded = Cost - (MathHelper.Round(Cost / (1 + countryGST), 2));
                    Cost = MathHelper.Round(Cost / (1 + countryGST), 2);

                    if (Price == 0)
                        OutGSTAmountPercent = 0;
                    else if (InQty == 0 && InBiasLock == (byte)PriceLock.BiasPercent)
                        OutGSTAmountPercent = InGrossProfit;
                    else if (InQty == 0 && InBiasLock == (byte)PriceLock.BiasPrice)
                        OutGSTAmountPercent = InGrossProfit;
                    else
                        OutGSTAmountPercent = MathHelper.Round(((Cost - TotCost) / Cost) * 100, 4);
                }
            }
            // This block runs after the bias block. When a bias lock and the line's lock-total
            // flag are both set, the locked total overrides the bias-derived price and amount.
            if (InBiasLock == (byte)PriceLock.LockTotal || InLockTotal)
            {
                if (TaxInclusive == false)
                {
                    InGSTIncluded = 0;
                    // Price is backed out of the locked total: 40.00 over quantity 10 with scale 1
                    // gives 4.00.
                    Price = MathHelper.Round(InTotal / (InQty*taxIncSqft), 2)*taxIncSqft;
                    Price = RoundErrorCorrect(bpLine, InPrice, Price);
                    if (Price == 0)
                        OutGSTAmountPercent = 0;
                    else if (InQty == 0)
                        OutGSTAmountPercent = InGrossProfit;
                    else
                        OutGSTAmountPercent = MathHelper.Round(((InTotal - TotCost) / InTotal) * 100, 2);
                    // The locked total itself becomes the line amount, unchanged.
                    Cost = InTotal;
                }
                else
                {
                    double countryGST = GetGSTTaxRate(bpEstimate);
                    Cost = InTotal;

                    // InGSTIncluded here is either the line's stored GST or the value the bias
                    // block just computed. Adding it to the locked total gives the gross amount,
                    // which is then split again at the current rate: a total of 40.00 with 4.00
                    // GST at 0.10 gives 44.00, then 4.00 GST and 40.00 ex-GST.
                    if (InGSTIncluded == 0)
                        Cost = InTotal;
                    else
                        Cost = Cost + InGSTIncluded;

                    InGSTIncluded = Cost - (MathHelper.Round(Cost / (1 + countryGST), 2));
                    Cost = MathHelper.Round(Cost / (1 + countryGST), 2);
                    // In this branch the price is rounded to four places, and later to two at
                    // OutPrice.
                    Price = MathHelper.Round(Cost / (InQty*taxIncSqft), 4)*taxIncSqft;
                    Price = RoundErrorCorrect(bpLine, InPrice, Price);
                    if (Price == 0)
                        OutGSTAmountPercent = 0;
                    else if (InQty == 0)
                        OutGSTAmountPercent = InGrossProfit;
                    else
                        OutGSTAmountPercent = MathHelper.Round(((Cost - TotCost) / Cost) * 100, 2);
                }
            }

            // The margin percent is clamped to the range -100 to 100.
            if (OutGSTAmountPercent < -100)
            {
                OutGSTAmountPercent = -100;
            }
            else if (OutGSTAmountPercent > 100)
            {
                OutGSTAmountPercent = 100;
            }
            OutPrice = MathHelper.Round(Price, 2);
            OutPercentGP = MathHelper.Round(OutGSTAmountPercent, 4);

            // The final amount and price are checked against the line's stored total and price, so
            // small drift keeps the saved figures.
            OutTotal = MathHelper.Round(Cost, 2);
            OutTotal = RoundErrorCorrect(bpLine, InActual ? bpLine.ActualTotal : bpLine.AllowedTotal, OutTotal);
            OutGSTAmount = InGSTIncluded;
            OutPrice = RoundErrorCorrect(bpLine, InActual ? bpLine.ActualPrice : bpLine.AllowedPrice, OutPrice);

            LineTotalInfo lineTotalInfo = new LineTotalInfo( OutTotal, OutPrice, OutGSTAmount );
            lineTotalInfo.LineTotal = OutTotal;
            lineTotalInfo.Price = OutPrice;
            lineTotalInfo.GSTAmount = OutGSTAmount;

            return lineTotalInfo;
        }

        /// <summary>
        /// Uses the sales tax percent of the estimate's store, and falls back to
        /// Store.GetGstTaxRate when no store matches that store number.
        /// </summary>
        private static double GetGSTTaxRate(BidProEstimate bpEstimate)
        {
            double Result = 0;
            Store stor = Store.GetByStoreNumber(bpEstimate.Store);
            if (stor != null)
            {
                Result = stor.SalesTaxPerc;
            }
            else
            {
                Result = Store.GetGstTaxRate();
            }

            return Result;
        }

        /// <summary>
        /// Keeps the stored value when the line is already saved, the stored value is positive, and
        /// the two differ by at most 1.5. A stored 36.00 against a computed 36.45 returns 36.00,
        /// but against 38.00 it returns 38.00. Zero or negative stored values are always replaced.
        /// </summary>
        static private double RoundErrorCorrect( BidProLine bpLine, double databaseValue, double calculatedValue )
        {
            double returnValue = calculatedValue;

            if ( bpLine.ExistsInDatabase && databaseValue > 0 && (Math.Abs(databaseValue - calculatedValue) <= 1.5) )
            {
                returnValue = databaseValue;
            }

            return returnValue;
        }

        /// <summary>
        /// Each component is extended and rounded on its own, overhead to three places and the rest
        /// to two, before the sum is rounded to four. Quantity 3 at cost 2.50 and overhead 0.3333,
        /// with no freight, load or tax, gives 7.50 + 1.000 = 8.50.
        /// </summary>
        static private double CalculateCost(double InQty, double InCost, double InFrt, double InLoad, double InOverhead, double InUseTax)
        {
            return MathHelper.Round(MathHelper.Round(InCost * InQty, 2) + 
                MathHelper.Round(InFrt * InQty, 2) + 
                MathHelper.Round(InLoad * InQty, 2) + 
                MathHelper.Round(InOverhead * InQty, 3) + 
                MathHelper.Round(InUseTax * InQty, 2), 4);
        }
    }
}
