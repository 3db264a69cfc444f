using System;
using System.Linq;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public static class Overhead
    {
        public static double CalculateOverhead(OrderLine inLine)
        {
            // Lines already job costed keep their stored overhead unless they are being costed
            // again.
            if (inLine.StatusFlag != OrderLineStatus.JobCosted || (inLine.StatusFlag == OrderLineStatus.JobCosted && inLine.InCosting))
            {
                return InternalCalculateOverhead(inLine.OwningOrder.OverHeadMarginBaseFlag, inLine.OverheadMarginPercent,
                                                                                    inLine.InventoryTypeFlag != InventoryType.Service ? inLine.Grs_Cost : 0,
                                                                                    inLine.InventoryTypeFlag == InventoryType.Service ? inLine.Grs_Cost : 0, 4);
            }
            else
            {
                return inLine.Overhead;
            }
        }

        public static double CalculateOverhead(BidProEstimate bpEst, BidProLine inLine, bool actualOverhead)
        {
            //use actual overhead to calculate UnitPrice
            //use allowed overhead to calc "Allowed and Unit Price" 
            // which is used for the Mfg orders UnitPrice (after its deleted from bidpro packages)

            InventoryType invType = InventoryTypeHelper.ToInvType(inLine.InventoryType);

            if (actualOverhead)
            {
                // Estimate percents are whole numbers and are divided by 100 here. Order line
                // percents are passed as fractions.
                return InternalCalculateOverhead(bpEst.OverheadMarginType, inLine.ActualOverheadPercent / 100,
                                                                                    invType != InventoryType.Service ? inLine.ActualCost : 0,
                                                                                    invType == InventoryType.Service ? inLine.ActualCost : 0, 4);
            }
            else
            {
                return InternalCalculateOverhead(bpEst.OverheadMarginType, inLine.AllowedOverheadPercent / 100,
                                                                                    invType != InventoryType.Service ? inLine.AllowedCost : 0,
                                                                                    invType == InventoryType.Service ? inLine.AllowedCost : 0, 4);
            }
        }

        /// <summary>
        /// Returns overhead based on provider earnings and overhead margin.  Provider.OwningOrder is required to determine overhead margin and base flag.
        /// </summary>
        public static double CalculateOverhead(Provider inProvider)
        {
            double overheadAmt = 0;
            if (inProvider.OwningOrder != null)
            {
                // Provider earnings are treated as labor only and rounded to 2 places, unlike the
                // 4 used for lines.
                overheadAmt = InternalCalculateOverhead(inProvider.OwningOrder.OverHeadMarginBaseFlag, inProvider.OwningOrder.OverHeadMarginPercent, 0, inProvider.Earnings, 2);
            }
            return overheadAmt;
        }

        private static double InternalCalculateOverhead(OverheadMarginBase inBaseFlag, double ohPercent, double inMatCost, double inLaborCost, int inRound)
        {
            // This can be used for BidPro or OrderEntry by passing in Material Cost and Labor Cost. Don't mix and match.
            // For OrderEntry:  labor=GrsLabCost,  mat=Cost (OH not included) + Admin/CC/Fuel

            double fCalcOH = 0;
            try
            {
                //if overhead is 0 or 100 there is no calculation or (1-100) = 0 wont do...
                if(ohPercent != 0 && ohPercent != 1)
                { 
                    switch (inBaseFlag)
                    {
                        case OverheadMarginBase.Labor:
                            // Overhead is a margin on the selling price, not a markup on cost. For
                            // example, 100 at 0.20 gives 100/0.8 - 100 = 25.
                            fCalcOH = (inLaborCost) / (1 - ohPercent) - (inLaborCost);
                            break;

                        case OverheadMarginBase.MaterialAndLabor:
                            fCalcOH = (inMatCost + inLaborCost) / (1 - ohPercent) - (inMatCost + inLaborCost);
                            break;

                        case OverheadMarginBase.Material:
                            fCalcOH = (inMatCost) / (1 - ohPercent) - (inMatCost);
                            break;
                    }
                }

                // Double division does not throw, so NaN and infinity are checked here. The catch
                // block below never fires for doubles.
                if (double.IsNaN(fCalcOH) || double.IsInfinity(fCalcOH))
                {
                    fCalcOH = 0;
                }
                else
                {
                    fCalcOH = MathHelper.Round(fCalcOH, inRound);
                }
            }
            catch (DivideByZeroException)
            {
                fCalcOH = 0;
            }

            return fCalcOH;
        }
    }
}
