/*
 * Converts the direct-deposit account type between text and DirectDepositDepositType. It writes
 * one-letter codes, reads either the letter or the full word, and falls back to Checking in both
 * directions.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class DirectDepositDepositTypeHelper
    {
        public static DirectDepositDepositType GetDepositType(string type)
        {
            DirectDepositDepositType reType;

            // Upper-casing makes "s", "Savings" and "SAVINGS" all give Savings. Any other text,
            // empty included, gives Checking, and a null string throws from ToUpper.
            switch (type.ToUpper())
            {
                case "C":
                    reType = DirectDepositDepositType.Checking;
                    break;
                case "CHECKING":
                    reType = DirectDepositDepositType.Checking;
                    break;
                case "SAVINGS":
                    reType = DirectDepositDepositType.Savings;
                    break;
                case "S":
                    reType = DirectDepositDepositType.Savings;
                    break;
                default:
                    reType = DirectDepositDepositType.Checking;
                    break;
            }

            return reType;
        }

        public static string GetDepositType(DirectDepositDepositType type)
        {
            string reType;

            // Only the single letters C and S are written, so a value read from "SAVINGS" is saved
            // back as "S".
            switch (type)
            {
                case DirectDepositDepositType.Checking:
                    reType = "C";
                    break;
                case DirectDepositDepositType.Savings:
                    reType = "S";
                    break;
                default:
                    reType = "C";
                    break;
            }

            return reType;
        }
    }
}
