/*
 * Holds one price criterion: a Use switch, which of the numbered price levels to compare, the
 * range type and a nullable value range. GetPriceLevelNames turns PriceLevel into the pair of
 * PriceList column names for the current and old price at that level.
 */
using System;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Find.Product
{
    public class PriceRange
    {
        public PriceRange()
        {
            Use = false;
            // Level 1 is the default, so an untouched PriceRange compares the first price column.
            PriceLevel = 1;
            FindRangeType = FindRangeType.Unkown;
            Value = new ValueRange<double?>();
        }

        public bool Use { get; set; }
        public int PriceLevel { get; set; }
        public FindRangeType FindRangeType { get; set; }
        public ValueRange<double?> Value { get; set; }

        /// <summary>
        /// Returns Item1 as the current price column name and Item2 as the old price column name,
        /// both taken from PriceList constants. Levels 1 to 12 map to the same-numbered pair; for
        /// example, PriceLevel 5 gives CN_Price5 with CN_OldPrice5. Every other value, such as 0,
        /// 13 or a negative number, gives CN_MSRP paired with CN_OldPrice1.
        /// </summary>
        public Tuple<string, string> GetPriceLevelNames()
        {
            string priceName  = "";
            string oldPriceName = "";
            // Nothing is looked up from the database; the mapping is written into this switch.
            switch (PriceLevel)
            {
                case 1:
                    {
                        priceName = PriceList.CN_Price1;
                        oldPriceName = PriceList.CN_OldPrice1;
                        break;
                    }
                case 2:
                    {
                        priceName = PriceList.CN_Price2;
                        oldPriceName = PriceList.CN_OldPrice2;
                        break;
                    }
                case 3:
                    {
                        priceName = PriceList.CN_Price3;
                        oldPriceName = PriceList.CN_OldPrice3;
                        break;
                    }
                case 4:
                    {
                        priceName = PriceList.CN_Price4;
                        oldPriceName = PriceList.CN_OldPrice4;
                        break;
                    }
                case 5:
                    {
                        priceName = PriceList.CN_Price5;
                        oldPriceName = PriceList.CN_OldPrice5;
                        break;
                    }
                case 6:
                    {
                        priceName = PriceList.CN_Price6;
                        oldPriceName = PriceList.CN_OldPrice6;
                        break;
                    }
                case 7:
                    {
                        priceName = PriceList.CN_Price7;
                        oldPriceName = PriceList.CN_OldPrice7;
                        break;
                    }
                case 8:
                    {
                        priceName = PriceList.CN_Price8;
                        oldPriceName = PriceList.CN_OldPrice8;
                        break;
                    }
                case 9:
                    {
                        priceName = PriceList.CN_Price9;
                        oldPriceName = PriceList.CN_OldPrice9;
                        break;
                    }
                case 10:
                    {
                        priceName = PriceList.CN_Price10;
                        oldPriceName = PriceList.CN_OldPrice10;
                        break;
                    }
                case 11:
                    {
                        priceName = PriceList.CN_Price11;
                        oldPriceName = PriceList.CN_OldPrice11;
                        break;
                    }
                case 12:
                    {
                        priceName = PriceList.CN_Price12;
                        oldPriceName = PriceList.CN_OldPrice12;
                        break;
                    }
                // The fallback never throws: an out-of-range level silently selects the MSRP
                // column, with the level 1 old price column as its partner.
                default:
                    {
                        priceName = PriceList.CN_MSRP;
                        oldPriceName = PriceList.CN_OldPrice1;
                        break;
                    }
            }
            return new Tuple<string, string> (priceName, oldPriceName);
        }

    }

    
}
