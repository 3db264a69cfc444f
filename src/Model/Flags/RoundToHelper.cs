/*
 * Converts RoundToFlag to and from a short: Regular is 1 and LowHigh is 0.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class RoundToHelper
    {
        public static short Get(RoundToFlag value)
        {
            // Starts at 1, so an unlisted flag is written with Regular's code.
            short retVal = 1;

            switch (value)
            {
                case RoundToFlag.Regular:
                    retVal = 1;
                    break;
                case RoundToFlag.LowHigh:
                    retVal = 0;
                    break;
            }

            return retVal;
        }

        public static RoundToFlag Get(short value)
        {
            // Any short other than 0 or 1 reads as Regular.
            RoundToFlag retVal = RoundToFlag.Regular;

            switch (value)
            {
                case 0:
                    retVal = RoundToFlag.LowHigh;
                    break;
                case 1:
                    retVal = RoundToFlag.Regular;
                    break;
            }

            return retVal;
        }
    }
}
