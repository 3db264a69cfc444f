/*
 * Converts CostTypeFlag to and from a byte code (Roll 0, Cut 1, Unit 2) and to a display word.
 * Unit acts as the fallback in all three methods.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CostTypeHelper
    {
        public static byte Get(CostTypeFlag value)
        {
            byte retVal = 0;

            switch (value)
            {
                case CostTypeFlag.Roll:
                    retVal = 0;
                    break;
                case CostTypeFlag.Cut:
                    retVal = 1;
                    break;
                // Unit shares the default branch, so any value other than Roll or Cut is written
                // as 2.
                case CostTypeFlag.Unit:
                default:
                    retVal = 2;
                    break;
            }

            return retVal;
        }

        public static CostTypeFlag Get(byte value)
        {
            // Unit is preset, so byte codes 3 through 255 read as Unit, matching the default the
            // writing overload uses.
            CostTypeFlag retVal = CostTypeFlag.Unit;

            switch (value)
            {
                case 0:
                    retVal = CostTypeFlag.Roll;
                    break;
                case 1:
                    retVal = CostTypeFlag.Cut;
                    break;
                case 2:
                    retVal = CostTypeFlag.Unit;
                    break;
            }

            return retVal;
        }

        public static string GetVerbose(CostTypeFlag value)
        {
            string retVal = "";

            // Anything other than Roll or Cut is labelled "Unit".
            switch (value)
            {
                case CostTypeFlag.Roll:
                    retVal = "Roll";
                    break;
                case CostTypeFlag.Cut:
                    retVal = "Cut";
                    break;
                case CostTypeFlag.Unit:
                default:
                    retVal = "Unit";
                    break;
            }

            return retVal;
        }
    }
}
