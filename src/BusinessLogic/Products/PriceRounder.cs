/*
 * Applies a product's rounding rule to a calculated price. RoundPrice picks the rule from a
 * RoundingFlag, handing the dollar and cent rules to RoundDollars and RoundCents, which move the
 * last dollar or cent digit to a configured Low or High digit; the combined rule rounds cents
 * first and then dollars on that result. A price of 0 or less comes back as 0.
 */
using Zenlavo.Model.Flags;
using System;

namespace Zenlavo.BusinessLogic.Products

{
    public class PriceRounder
    {
        /// <summary>
        /// A flag with no case below leaves the result at 0.
        /// </summary>
        public static double RoundPrice(double Price, RoundingFlag roundingFlag, RoundToFlag DRoundTo, int DLow, int DHigh, RoundToFlag CRoundTo, int CLow,int CHigh)
        {
            double result = 0;

            if (Price > 0)
            {
                switch (roundingFlag)
                {
                    case RoundingFlag.ActualPrice:
                        {
                            result = Price;
                            break;
                        }
                    case RoundingFlag.TruncateCents:
                        {
                            result = Math.Truncate(Price);
                            break;
                        }
                    case RoundingFlag.Round99:
                        {
                            // 12.10 becomes 12.99.
                            result = Math.Truncate(Price) + .99;
                            break;
                        }
                    case RoundingFlag.Round99_49:
                        {
                            // 12.30 gives 12.49 and 12.50 gives 12.99; when the cents round up to
                            // 1.00, as for 12.996, the result is 13.49.
                            result = Math.Truncate(Price);
                            double v = 0;

                            double cents = Math.Round(Price - result, 2);
                            if (cents <= .49)
                            {
                                v = .49;
                            }
                            else if (cents > .49 && cents <= .99)
                            {
                                v = .99;
                            }
                            else if (cents > .99)
                            {
                                v = .49 + 1;
                            }

                            result = result + v;
                            break;
                        }
                    case RoundingFlag.NearestNickel:
                        {
                            // Moves up to the next multiple of 5 cents: 12.32 gives 1232 % 5 = 2,
                            // z = 3, and (1232 + 3) / 5 * 5 / 100 = 12.35, while an exact nickel
                            // keeps z at 0.
                            double z = (Math.Round(Price * 100) % 5);
                            if (z != 0)
                            {
                                z = 5 - z;
                            }

                            result = Math.Round(((Price * 100) + z) / 5.0) * 5 / 100;

                            break;
                        }
                    case RoundingFlag.NearestDime:
                        {
                            // Same upward move to the next dime: 12.32 gives z = 8 and 1240 / 100
                            // = 12.40.
                            double z = (Math.Round(Price * 100) % 10);
                            if (z != 0)
                            {
                                z = 10 - z;
                            }

                            result = Math.Round((Price * 100) + z) / 100;

                            break;
                        }
                    case RoundingFlag.RoundDollars:
                        {
                            result = RoundDollars(Price, DRoundTo, DLow, DHigh);
                            break;
                        }
                    case RoundingFlag.RoundCents:
                        {
                            result = RoundCents(Price, CRoundTo, CLow, CHigh);
                            break;
                        }
                    case RoundingFlag.RoundDollarCents:
                        {
                            // Cents are rounded first so the dollar step keeps the new cents part.
                            result = RoundCents(Price, CRoundTo, CLow, CHigh);
                            result = RoundDollars(result, DRoundTo, DLow, DHigh);
                            break;
                        }
                }

            }

            return result;
        }

        #region Private Methods
        /// <summary>
        /// Keeps the dollars and the tens of cents and replaces the last cent digit. Regular turns
        /// digits up to High into High and larger ones into High+10, carrying into the next ten, so
        /// with High 9, 12.34 gives 12.39. Otherwise digits above Low up to High become High, up to
        /// Low become Low, above High become Low+10; with Low 5 and High 9, 12.34 gives 12.35.
        /// </summary>
        private static double RoundCents(double price, RoundToFlag roundTo, int Low, int High)
        {
            // Rounding to cents first keeps Allcents a whole number; for 12.34, dollars is 12,
            // Allcents ends as 30 and lastCentDigit is 4.
            var roundedPrice = Math.Round(price, 2);
            var dollars = Math.Truncate(roundedPrice);
            var Allcents = Math.Round((roundedPrice - dollars) * 100);
            var lastCentDigit = Allcents - Math.Truncate(Allcents / 10) * 10;
            Allcents = Allcents - lastCentDigit;

            // Equal High and Low fall back to the Regular rule.
            if (High == Low)
            {
                roundTo = RoundToFlag.Regular;
            }

            if (roundTo == RoundToFlag.Regular)
            {
                if (lastCentDigit <= High)
                {
                    lastCentDigit = High;
                }
                else
                {
                    lastCentDigit = High + 10;
                }
            }
            else if (lastCentDigit > Low && lastCentDigit <= High)
            {
                lastCentDigit = High;
            }
            else if (lastCentDigit <= Low)
            {
                lastCentDigit = (Low);
            }
            else
            {
                lastCentDigit = (Low + 10);
            }
            return dollars + (Allcents + lastCentDigit) / 100;
        }

        /// <summary>
        /// Applies the RoundCents digit rules to the units digit of the dollars, leaving the cents
        /// part as it is. Regular with High 9 turns 123.45 into 129.45, and with High 5 turns
        /// 127.50 into 135.50. Low 4 with High 9 turns 127.50 into 129.50.
        /// </summary>
        private static double RoundDollars(double price, RoundToFlag roundTo, int Low, int High)
        {
            var roundedPrice = Math.Round(price, 2);
            var Dollars = Math.Truncate(roundedPrice);
            var centsPart = roundedPrice - Dollars;
            var lastDollarDigit = Dollars - Math.Truncate(Dollars / 10) * 10;
            var dollarsWithoutLastDigit = Dollars - lastDollarDigit;

            if (High == Low)
            {
                roundTo = RoundToFlag.Regular;
            }

            if (roundTo == RoundToFlag.Regular)
            {
                if (lastDollarDigit <= High)
                {
                    lastDollarDigit = High;
                }
                else
                {
                    lastDollarDigit = High + 10;
                }
            }
            else if (lastDollarDigit > Low && lastDollarDigit <= High)
            {
                lastDollarDigit = High;
            }
            else if (lastDollarDigit <= Low)
            {
                lastDollarDigit = Low;
            }
            else
            {
                lastDollarDigit = Low + 10;
            }
            return dollarsWithoutLastDigit + lastDollarDigit + centsPart;
        }

        #endregion Private Methods
    }
}
