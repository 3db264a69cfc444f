using System;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Flags
{
    public static class RollGoodUnitsExtensions
    {
        /// <summary>
        /// Return the Short Abbreviation for Roll Good Units
        /// </summary>
        /// <param name="rollGoodUnits"></param>
        /// <returns></returns>
        public static string ToZenlavoString(this RollGoodUnits rollGoodUnits)
        {
            // Unlisted enum values produce "" rather than a unit code.
            string retVal = "";
            switch (rollGoodUnits)
            {
                case RollGoodUnits.SquareYard:
                    retVal = "SY";
                    break;

                case RollGoodUnits.SquareFoot:
                    retVal = "SF";
                    break;

                case RollGoodUnits.SquareMeter:
                    retVal = "SM";
                    break;

                case RollGoodUnits.LinearMeter:
                    retVal = "LM";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Convert from ZENLAVO inventory default ROLL FOOT UNITS
        /// to Zenlavo.Model.Flags.RollGoodUnits
        /// </summary>
        /// <param name="zenlavoRollUnits"></param>
        /// <returns></returns>
        public static RollGoodUnits FromZenlavoString(this string zenlavoRollUnits)
        {
            // A null argument throws. Any code that is not SF, LM, M2 or SM, including an empty
            // string, becomes SquareYard.
            if (zenlavoRollUnits.Equals("SF", StringComparison.InvariantCultureIgnoreCase))
            {
                return RollGoodUnits.SquareFoot;
            }
            if (zenlavoRollUnits.Equals("LM", StringComparison.InvariantCultureIgnoreCase))
            {
                return RollGoodUnits.LinearMeter;
            }
            // Both "M2" and "SM" are read as square meters, but ToZenlavoString always writes
            // "SM".
            if (zenlavoRollUnits.Equals("M2", StringComparison.InvariantCultureIgnoreCase)
                || zenlavoRollUnits.Equals("SM", StringComparison.InvariantCultureIgnoreCase))
            {
                return RollGoodUnits.SquareMeter;
            }
            return RollGoodUnits.SquareYard;
        }

        /// <summary>
        /// Return the units that ScheduleProV2 is set up to use: SY, SF, SM, or LM
        /// This is determined by the MaterialType associated with product code 01.
        /// </summary>
        /// <returns></returns>
        public static RollGoodUnits ScheduleProUsedRollGoodUnits()
        {
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // The query defaults a null UnitCode to SY and uppercases the result. The
                    // WHERE on the joined table drops rows that have no product code "01" link. If
                    // no row is returned, ExecuteScalar yields the "SY" default.
                    cmd.CommandText = @"SELECT UPPER(COALESCE(M.[UnitCode], 'SY')) AS [Units] FROM [dbo].[XMATTYPE] M WITH(NOLOCK) LEFT OUTER JOIN[dbo].[XMATPC] P WITH(NOLOCK) ON P.[MaterialType]=M.[MaterialType] WHERE P.[Pr_Code]='01'";
                    var units = cmd.ExecuteScalar("SY");
                    return RollGoodUnitsExtensions.FromZenlavoString(units);
                }
            }
            catch (Exception)
            {
                return RollGoodUnits.SquareYard;
            }
        }

        /// <summary>
        /// Return formated caption for selector controls.
        /// </summary>
        /// <param name="rollGoodUnits"></param>
        /// <returns></returns>
        public static string GetCaption(this RollGoodUnits rollGoodUnits)
        {
            // Unlisted enum values give an empty caption.
            string retVal = "";
            switch (rollGoodUnits)
            {
                case RollGoodUnits.SquareYard:
                    retVal = "[SY] Square Yard";
                    break;

                case RollGoodUnits.SquareFoot:
                    retVal = "[SF] Square Feet";
                    break;

                case RollGoodUnits.SquareMeter:
                    retVal = "[SM] Square Meter";
                    break;

                case RollGoodUnits.LinearMeter:
                    retVal = "[LM] Linear Meter";
                    break;
            }

            return retVal;
        }
    }
}
