/*
 * Converts a check amount type between its one-letter stored code ("C" for Check, "D" for Deposit)
 * and the CheckAmountType enum, one overload for each direction.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CheckAmountTypeHelper
    {
        public static CheckAmountType GetCheckAmountType(string inType)
        {
            CheckAmountType type = CheckAmountType.Unknown;

            // Matching is case-sensitive, so "c" or "d" gives Unknown. A null string matches no
            // case and also gives Unknown.
            switch(inType)
            {
                case "C":
                    type = CheckAmountType.Check;
                    break;
                case "D":
                    type = CheckAmountType.Deposit;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Unknown and any unlisted value are written as the empty string, and that string reads
        /// back as Unknown.
        /// </summary>
        public static string GetCheckAmountType(CheckAmountType inType)
        {
            string type = "";

            switch (inType)
            {
                case CheckAmountType.Check:
                    type = "C";
                    break;
                case CheckAmountType.Deposit:
                    type = "D";
                    break;
            }

            return type;
        }
    }
}
