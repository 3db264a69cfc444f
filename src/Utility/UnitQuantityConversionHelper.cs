using System;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Utility
{
    /// <summary>
    /// Converts roll-good figures between the database and the screen. The database keeps roll
    /// quantities as width x length / 9 (square yards when widths and lengths are in feet) with
    /// prices and costs per that unit. With square-foot calculations on (roll unit SF, SM or LM)
    /// the screen shows 9 times the quantity and a ninth of the price: 12 x 15 ft is 20 SY in the
    /// database and 180 SF on screen (the factor BidProLineTotaler, ScheduleProJob and the month-end
    /// report apply themselves). Square and linear metres keep the same rule with metres in
    /// place of feet; a linear-metre roll counts as one unit wide, so its quantity is its length.
    /// Other products pass through unchanged.
    /// </summary>
    public static class UnitQuantityConversionHelper
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(UnitQuantityConversionHelper).FullName);

        /// <summary>
        /// Roll and cut cost of a product as shown.
        /// </summary>
        public class RollCutPrice
        {
            public RollCutPrice(double rollPrice, double cutPrice)
            {
                RollPrice = rollPrice;
                CutPrice = cutPrice;
            }

            public double RollPrice { get; private set; }
            public double CutPrice { get; private set; }
        }

        public static bool IsRollGoods(this string prCode)
        {
            return ProdCode.IsRollGoods(prCode);
        }

        /// <summary>
        /// 9 for roll goods while square-foot calculations are on, otherwise 1.
        /// </summary>
        private static double DisplayFactor(string prCode)
        {
            return IsRollGoods(prCode) && DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations ? 9.0 : 1.0;
        }

        public static double AdjustQuantityToDisplay(string prCode, double quantity)
        {
            return quantity * DisplayFactor(prCode);
        }

        public static double AdjustQuantityFromDisplay(string prCode, double quantity)
        {
            return quantity / DisplayFactor(prCode);
        }

        public static double AdjustPriceToDisplay(string prCode, double price)
        {
            return price / DisplayFactor(prCode);
        }

        public static double AdjustPriceFromDisplay(string prCode, double price)
        {
            return price * DisplayFactor(prCode);
        }

        /// <summary>
        /// A roll cost shown per display unit is rounded to cost precision (4 places), so 12.35 per
        /// SY shows as 1.3722 per SF and comes back as 12.3498; Product compares that round trip.
        /// </summary>
        public static double AdjustCostToDisplay(string prCode, double cost)
        {
            return IsRollGoods(prCode) ? MathHelper.RoundCost(cost / DisplayFactor(prCode)) : cost;
        }

        public static double AdjustCostFromDisplay(string prCode, double cost)
        {
            return cost * DisplayFactor(prCode);
        }

        /// <summary>
        /// Roll goods always carry the system's roll-good unit (SY, SF, SM or LM), as Product does;
        /// other products keep their own unit.
        /// </summary>
        public static string AdjustUnitsToDisplay(string prCode, string units)
        {
            return IsRollGoods(prCode) ? DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString() : units;
        }

        public static string AdjustUnitsFromDisplay(string prCode, string units)
        {
            return AdjustUnitsToDisplay(prCode, units);
        }

        /// <summary>
        /// Decimal feet snapped to the nearest inch and kept to 2 places, the way roll lengths are
        /// stored: 10.04 gives 10.0 and 10.05 gives 10.08 (10' 1").
        /// </summary>
        public static double ClosestInch(double feet)
        {
            return MathHelper.Round(MathHelper.Round(feet * 12, 0) / 12, 2);
        }

        /// <summary>
        /// A roll width in exact feet. Imperial widths are kept to 2 places (13' 6" is 13.5, 12' 8"
        /// 12.66 or 12.67), so they are snapped to whole inches: 12.67 gives 12.6667. Metric widths
        /// are returned as they are.
        /// </summary>
        public static double GetWidth(double width)
        {
            if (DbLogon.SystemConfiguration.CommonSettings.UseMeters)
            {
                return width;
            }
            return Math.Round(width * 12, MidpointRounding.AwayFromZero) / 12;
        }

        /// <summary>
        /// Database quantity for a length (plus whole inches) of a roll of the given width: length x
        /// width / 9, 15 x 12 giving 20. A linear-metre roll counts as one unit wide.
        /// </summary>
        public static double GetDatabaseQuanityFromLengthWidth(RollGoodUnits rollGoodUnits, string prCode, double length, double width, int inches = 0)
        {
            double widthFactor = rollGoodUnits == RollGoodUnits.LinearMeter && IsRollGoods(prCode) ? 1.0 : width;
            return (length + inches / 12.0) * widthFactor / 9.0;
        }

        public static double GetDatabaseQuanityFromLengthWidth(string prCode, double length, double width, int inches = 0)
        {
            return GetDatabaseQuanityFromLengthWidth(DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits, prCode, length, width, inches);
        }

        public static double GetDisplayQuanityFromLengthWidth(string prCode, double length, double width, int inches = 0)
        {
            return AdjustQuantityToDisplay(prCode, GetDatabaseQuanityFromLengthWidth(prCode, length, width, inches));
        }

        /// <summary>
        /// Length of a database quantity at the given width, the inverse of
        /// GetDatabaseQuanityFromLengthWidth: 20 at 12 wide gives 15. A zero width gives 0.
        /// </summary>
        public static double GetLength(RollGoodUnits rollGoodUnits, string prCode, double quantity, double width)
        {
            if (rollGoodUnits == RollGoodUnits.LinearMeter && IsRollGoods(prCode))
            {
                return quantity * 9.0;
            }
            return width == 0 ? 0 : quantity * 9.0 / width;
        }

        public static double GetLength(string prCode, double quantity, double width)
        {
            return GetLength(DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits, prCode, quantity, width);
        }

        /// <summary>
        /// Decimal places kept for a quantity: roll goods by unit (yard 2, foot 4, square metre 4,
        /// linear metre 6, as CommonSettings pairs them), other products 4.
        /// </summary>
        public static int RoundingDigits(RollGoodUnits rollGoodUnits, string prCode)
        {
            if (!IsRollGoods(prCode))
            {
                return 4;
            }
            switch (rollGoodUnits)
            {
                case RollGoodUnits.SquareYard:
                    return 2;
                case RollGoodUnits.LinearMeter:
                    return 6;
                default:
                    return 4;
            }
        }

        public static int RoundingDigits(string prCode)
        {
            return RoundingDigits(DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits, prCode);
        }

        /// <summary>
        /// Decimal feet as whole feet and inches, inches to 2 places: 12.5 gives 12 and 6, 2.99999
        /// gives 3 and 0.
        /// </summary>
        public static Tuple<double, double> DecimalFeetToFeetInches(double decimalFeet)
        {
            double feet = Math.Truncate(decimalFeet);
            double inches = MathHelper.Round((decimalFeet - feet) * 12, 2);
            if (Math.Abs(inches) >= 12)
            {
                feet += Math.Sign(inches);
                inches -= Math.Sign(inches) * 12;
            }
            return new Tuple<double, double>(feet, inches);
        }

        /// <summary>
        /// A feet.inches figure (5.06 is 5 feet 6 inches, as EC files give it) as text: 5'6".
        /// </summary>
        public static string FeetInchesToString(double feetInches)
        {
            double feet = Math.Truncate(feetInches);
            double inches = MathHelper.Round((feetInches - feet) * 100, 0);
            return string.Format("{0}'{1}\"", feet, Math.Abs(inches));
        }

        /// <summary>
        /// Roll goods show their roll and cut costs per display unit. A service has a single rate,
        /// which serves as both; other items keep their stored costs.
        /// </summary>
        public static RollCutPrice GetRollCutPrice(string prCode, ProductType productType, double rollPrice, double cutPrice)
        {
            if (IsRollGoods(prCode))
            {
                return new RollCutPrice(AdjustCostToDisplay(prCode, rollPrice), AdjustCostToDisplay(prCode, cutPrice));
            }
            return new RollCutPrice(rollPrice, productType == ProductType.Service ? rollPrice : cutPrice);
        }

        /// <summary>
        /// The roll width of the style and colour a linear-metre line was sold from (its width is
        /// not what its quantity was worked from), or the given width when none is found.
        /// </summary>
        public static double FindLinearMeterWidth(string style, string color, double width)
        {
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT TOP 1 R.[RollWidth] FROM [dbo].[PriceList] P WITH(NOLOCK) "
                        + "INNER JOIN [dbo].[RollAdd] R WITH(NOLOCK) ON R.[PriceListSeqNum]=P.[SeqNum] "
                        + "INNER JOIN [dbo].[ColorDesc] C WITH(NOLOCK) ON C.[SeqNum]=P.[SeqNum] "
                        + "WHERE P.[Private_Style]=@Style AND C.[PrivateColor]=@Color AND R.[RollWidth]<>0";
                    cmd.Parameters.AddWithValue("@Style", style ?? "");
                    cmd.Parameters.AddWithValue("@Color", color ?? "");
                    object found = cmd.ExecuteScalar();
                    if (found != null && found != DBNull.Value)
                    {
                        return Convert.ToDouble(found);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return width;
        }

        public static EstimatingUnits GetEstimatingUnits()
        {
            return DbLogon.SystemConfiguration.CommonSettings.GetEstimatingUnits();
        }
    }
}
