/*
 * Converts RollCut to the letters R and C and back. Reading ignores case, so "r" is Roll, while
 * blank, null or other strings read as Unknown. Writing Unknown gives the empty string.
 */
using System;

namespace Zenlavo.Model.Flags
{
    // Methods for use with RollCut enum.

    public static class RollCutMethods
    {
        public static string RollCutToString(RollCut rollCut)
        {
            if (rollCut == RollCut.Roll)
            {
                return "R";
            }
            if (rollCut == RollCut.Cut)
            {
                return "C";
            }

            return "";
        }

        public static RollCut GetFlag(string rollCut)
        {
            RollCut rollCutResult = RollCut.Unknown;
            // The blank check comes first, so a null argument never reaches Equals.
            if (!String.IsNullOrWhiteSpace(rollCut))
            {
                if (rollCut.Equals("R", StringComparison.OrdinalIgnoreCase))
                {
                    return RollCut.Roll;
                }
                if (rollCut.Equals("C", StringComparison.OrdinalIgnoreCase))
                {
                    return RollCut.Cut;
                }
                return RollCut.Unknown;
            }
            return rollCutResult;
        }
    }
}
