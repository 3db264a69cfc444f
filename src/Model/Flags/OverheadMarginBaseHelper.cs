/*
 * Converts the overhead margin base between its one-letter code and the OverheadMarginBase enum,
 * in both directions.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class OverheadMarginBaseHelper
    {

        /// <summary>
        /// Matching is case-insensitive via ToLower, so "L" and "l" both give Labor. Null and any
        /// unrecognized letter fall back to Material, while only an empty string gives UnKnown, so
        /// null and "" produce different results.
        /// </summary>
        public static OverheadMarginBase GetOverheadMarginType(string which)
        {
            OverheadMarginBase overheadMarginType = OverheadMarginBase.Material;

            if (which != null)
            {
                switch (which.ToLower())
                {
                    case "m":
                        overheadMarginType = OverheadMarginBase.Material;
                        break;
                    case "l":
                        overheadMarginType = OverheadMarginBase.Labor;
                        break;
                    case "b":
                        overheadMarginType = OverheadMarginBase.MaterialAndLabor;
                        break;
                    case "":
                        overheadMarginType = OverheadMarginBase.UnKnown;
                        break;
                }
            }
            return overheadMarginType;
        }

        /// <summary>
        /// Emits upper-case letters, which GetOverheadMarginType accepts after lowering; UnKnown
        /// formats as "" and so parses back to UnKnown.
        /// </summary>
        public static string OverheadMarginBaseName(this OverheadMarginBase which)
        {
            string overheadMarginType = "";

            switch (which)
            {
                case OverheadMarginBase.Material:
                    overheadMarginType = "M";
                    break;
                case OverheadMarginBase.Labor:
                    overheadMarginType = "L";
                    break;
                case OverheadMarginBase.MaterialAndLabor:
                    overheadMarginType = "B";
                    break;
                case OverheadMarginBase.UnKnown:
                    overheadMarginType = "";
                    break;
            }
            return overheadMarginType;
        }

    }
}
