/*
 * Converts a check's reconcile status between its one-character stored code and the
 * CheckReconcileStatus enum. An open item is stored as an empty code, "C" means Cleared, "R" means
 * Reconciled and "V" means Void.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CheckReconcileStatusHelper
    {
        public static CheckReconcileStatus GetCheckReconcileStatus(string inType)
        {
            CheckReconcileStatus type = CheckReconcileStatus.Unknown;

            // Both the empty string and a single space read as Open, so either form of blank
            // column parses the same way. Null and any other text, including lowercase letters,
            // give Unknown.
            switch(inType)
            {
                case "":
                    type = CheckReconcileStatus.Open;
                    break;
                case " ":
                    type = CheckReconcileStatus.Open;
                    break;
                case "C":
                    type = CheckReconcileStatus.Cleared;
                    break;
                case "R":
                    type = CheckReconcileStatus.Reconciled;
                    break;
                case "V":
                    type = CheckReconcileStatus.Void;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Open is always written as "", never as " ", so a value read from a space-padded column
        /// is written back empty.
        /// </summary>
        public static string GetCheckReconcileStatus(CheckReconcileStatus inType)
        {
            // Unknown also stays "", so writing Unknown and reading it back gives Open.
            string type = "";

            switch (inType)
            {
                case CheckReconcileStatus.Open:
                    type = "";
                    break;
                case CheckReconcileStatus.Cleared:
                    type = "C";
                    break;
                case CheckReconcileStatus.Reconciled:
                    type = "R";
                    break;
                case CheckReconcileStatus.Void:
                    type = "V";
                    break;
            }

            return type;
        }
    }
}
