/*
 * Converts RollFootToggleFlag to and from a byte: 0 is FootageOrder and 1 is RollOrder.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class RollFootToggleFlagHelper
    {
        public static RollFootToggleFlag Get(byte value)
        {
            RollFootToggleFlag retVal = RollFootToggleFlag.Unknown;

            // Bytes other than 0 and 1 decode to Unknown.
            switch (value)
            {
                case 0:
                    retVal = RollFootToggleFlag.FootageOrder;
                    break;
                case 1:
                    retVal = RollFootToggleFlag.RollOrder;
                    break;
            }

            return retVal;
        }

        public static byte Get(RollFootToggleFlag value)
        {
            // Unknown and any unlisted member are written as 2, which Get(byte) reads back as
            // Unknown, so each of the three values round-trips.
            byte retVal = 2;

            switch (value)
            {
                case RollFootToggleFlag.RollOrder:
                    retVal = 1;
                    break;
                case RollFootToggleFlag.FootageOrder:
                    retVal = 0;
                    break;
            }

            return retVal;
        }

    }
}
