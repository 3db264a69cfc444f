/*
 * Converts BundleSourceTypeFlag to and from its upper-case text code; NONE is stored as the empty
 * string, so both directions agree on every named member.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class BundleSourceTypeHelper
    {
        public static BundleSourceTypeFlag Get(string value)
        {
            BundleSourceTypeFlag retVal = BundleSourceTypeFlag.NONE;

            // Upper-casing first makes the match case-insensitive, so "Gateway" gives GATEWAY. A
            // null value throws NullReferenceException here, and any unmatched text leaves NONE.
            switch (value.ToUpper())
            {
                case "MANUAL":
                    retVal = BundleSourceTypeFlag.MANUAL;
                    break;
                case "ECOMMERCE":
                    retVal = BundleSourceTypeFlag.ECOMMERCE;
                    break;
                case "GATEWAY":
                    retVal = BundleSourceTypeFlag.GATEWAY;
                    break;
                case "":
                    retVal = BundleSourceTypeFlag.NONE;
                    break;
            }

            return retVal;
        }

        public static string Get(BundleSourceTypeFlag value)
        {
            // A flag value outside the four named members also yields the empty string, which
            // reads back as NONE.
            string retVal = "";

            switch (value)
            {
                case BundleSourceTypeFlag.MANUAL:
                    retVal = "MANUAL";
                    break;
                case BundleSourceTypeFlag.ECOMMERCE:
                    retVal = "ECOMMERCE";
                    break;
                case BundleSourceTypeFlag.GATEWAY:
                    retVal = "GATEWAY";
                    break;
                case BundleSourceTypeFlag.NONE:
                    retVal = "";
                    break;
            }

            return retVal;
        }
    }
}
