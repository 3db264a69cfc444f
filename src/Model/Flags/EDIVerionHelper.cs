/*
 * Reads an EDI version string: only the exact value "007050" gives SeventyFifty, and anything
 * else, null included, gives FortyTen.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class EDIVerionHelper
    {
        public static EDIVerion Get(string value)
        {
            EDIVerion retVal = EDIVerion.FortyTen;

            if (value == "007050")
            {
                retVal = EDIVerion.SeventyFifty;
            }

            return retVal;
        }
    }
}
