/*
 * Converts TieredCostTypeFlag to and from a byte code from 0 to 5: Manual, ECommerce, Gateway,
 * then the three GatewayNTE variants. Both overloads use the same pairs, so each listed member
 * survives a round trip.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class TieredCostTypeHelper
    {
        public static TieredCostTypeFlag Get(byte value)
        {
            // Manual is preset, so bytes 6 to 255 read as Manual, just like a stored 0.
            TieredCostTypeFlag retVal = TieredCostTypeFlag.Manual;

            switch (value)
            {
                case 0:
                    retVal = TieredCostTypeFlag.Manual;
                    break;
                case 1:
                    retVal = TieredCostTypeFlag.ECommerce;
                    break;
                case 2:
                    retVal = TieredCostTypeFlag.Gateway;
                    break;
                case 3:
                    // Codes 3 to 5 are the GatewayNTE variants for roll, cut and item; plain
                    // Gateway stays at 2.
                    retVal = TieredCostTypeFlag.GatewayNTERoll;
                    break;
                case 4:
                    retVal = TieredCostTypeFlag.GatewayNTECut;
                    break;
                case 5:
                    retVal = TieredCostTypeFlag.GatewayNTEItem;
                    break;
            }

            return retVal;
        }

        public static byte Get(TieredCostTypeFlag value)
        {
            // A flag outside the six listed is written as 0, which is Manual's code.
            byte retVal = 0;

            switch (value)
            {
                case TieredCostTypeFlag.Manual:
                    retVal = 0;
                    break;
                case TieredCostTypeFlag.ECommerce:
                    retVal = 1;
                    break;
                case TieredCostTypeFlag.Gateway:
                    retVal = 2;
                    break;
                case TieredCostTypeFlag.GatewayNTERoll:
                    retVal = 3;
                    break;
                case TieredCostTypeFlag.GatewayNTECut:
                    retVal = 4;
                    break;
                case TieredCostTypeFlag.GatewayNTEItem:
                    retVal = 5;
                    break;
            }

            return retVal;
        }
    }
}
