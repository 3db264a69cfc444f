/*
 * Converts a check register transaction code and its payee text into a CheckTransType, and
 * converts the type back to a code. Codes "C" and "D" become Transfer when the payee text looks
 * like a transfer between two numbered accounts. Otherwise "C" is a Check and "D" is a Deposit.
 * "S", "V" and "O" map directly to BankCharge, Void and PaidOnline.
 */
using System;
using System.Text.RegularExpressions;

namespace Zenlavo.Model.Flags
{
    public static class CheckTransTypeHelper
    {
        /// <summary>
        /// The payee is only inspected for "C" and "D", and it must not be null on those paths
        /// because Regex.Match throws on a null input. For other codes the payee is ignored.
        /// </summary>
        public static CheckTransType GetCheckTransType(string inType, string payee)
        {
            CheckTransType type = CheckTransType.Unknown;
            switch(inType)
            {
                case "C":
                    // The pattern is case-sensitive and may match anywhere in the payee. "Paid
                    // TRANSFER 1 TO 2" matches. "TRANSFER 0 TO 2" does not, because each account
                    // number must start with a digit from 1 to 9. "transfer 1 to 2" does not match
                    // either.
                    Regex regex = new Regex("TRANSFER [1-9].*TO [1-9]");
                    if (regex.Match(payee).Success)
                        type = CheckTransType.Transfer;
                    else
                        type = CheckTransType.Check;
                    break;
                case "D":
                    // The same pattern is used here, so a deposit whose payee names a transfer
                    // becomes Transfer instead of Deposit.
                    Regex regex2 = new Regex("TRANSFER [1-9].*TO [1-9]");
                    if (regex2.Match(payee).Success)
                        type = CheckTransType.Transfer;
                    else
                        type = CheckTransType.Deposit;
                    break;
                case "S":
                    type = CheckTransType.BankCharge;
                    break;
                case "V":
                    type = CheckTransType.Void;
                    break;
                case "O":
                    type = CheckTransType.PaidOnline;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Transfer is written as "C" whatever code it was read from. A transfer read from "D" is
        /// therefore stored back as "C", and on the next read it is decided again by the payee
        /// text. Unknown and unlisted values give "".
        /// </summary>
        public static string GetCheckTransType(CheckTransType inType)
        {
            string type = "";

            switch(inType)
            {
                case CheckTransType.Check:
                    type = "C";
                    break;
                case CheckTransType.Deposit:
                    type = "D";
                    break;
                case CheckTransType.BankCharge:
                    type = "S";
                    break;
                case CheckTransType.Void:
                    type = "V";
                    break;
                case CheckTransType.PaidOnline:
                    type = "O";
                    break;
                case CheckTransType.Transfer:
                    type = "C";
                    break;
            }

            return type;
        }
    }
}
