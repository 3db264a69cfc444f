/*
 * Converts a waste factor type between its one-letter code ("P" Percentage, "U" Units, "L" Length)
 * and WasteFactorTypeFlag. Reading falls back to Percentage, but writing an unlisted flag gives
 * "".
 */
namespace Zenlavo.Model.Flags
{
    public static class WasteFactorTypeHelper
    {
        public static WasteFactorTypeFlag Get(string value)
        {
            WasteFactorTypeFlag result = WasteFactorTypeFlag.Percentage;

            // Matching is case-sensitive, so "u", null, empty text or any other text give
            // Percentage.
            switch(value)
            {
                case "P":
                    result = WasteFactorTypeFlag.Percentage;
                    break;
                case "U":
                    result = WasteFactorTypeFlag.Units;
                    break;
                case "L":
                    result = WasteFactorTypeFlag.Length;
                    break;
                default:
                    result = WasteFactorTypeFlag.Percentage;
                    break;
            }

            return result;
        }

        /// <summary>
        /// A flag value cast from outside the enum is written as "". That "" then reads back as
        /// Percentage.
        /// </summary>
        public static string Get(WasteFactorTypeFlag value)
        {
            string result = "";

            switch(value)
            {
                case WasteFactorTypeFlag.Percentage:
                    result = "P";
                    break;
                case WasteFactorTypeFlag.Units:
                    result = "U";
                    break;
                case WasteFactorTypeFlag.Length:
                    result = "L";
                    break;
            }

            return result;
        }
    }
}
