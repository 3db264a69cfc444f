/*
 * Converts an estimating unit of measure between its stored text code ("IN" for Imperial, "CM" for
 * Metric) and EstimatingUomFlag. Both directions fall back to Imperial, so unknown input never
 * fails.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class EstimatingUomHelper
    {
        public static EstimatingUomFlag Get(string value)
        {
            EstimatingUomFlag result = EstimatingUomFlag.Imperial;

            // Matching is case-sensitive: "cm", null, empty text or any other text all read as
            // Imperial, and are written back as "IN".
            switch(value)
            {
                case "IN":
                    result = EstimatingUomFlag.Imperial;
                    break;
                case "CM":
                    result = EstimatingUomFlag.Metric;
                    break;
                default:
                    result = EstimatingUomFlag.Imperial;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Any flag value other than Metric, including one cast from an out-of-range integer, is
        /// written as "IN".
        /// </summary>
        public static string Get(EstimatingUomFlag value)
        {
            string result = "IN";

            switch(value)
            {
                case EstimatingUomFlag.Imperial:
                    result = "IN";
                    break;
                case EstimatingUomFlag.Metric:
                    result = "CM";
                    break;
                default:
                    result = "IN";
                    break;
            }

            return result;
        }
    }
}
