/*
 * Converts MiscDeductionType to one-digit codes and back, with None stored as "". Both "3" and "5"
 * read as ClearDeductionLine, which always writes "3", so a stored "5" becomes "3" after a read
 * and write. Null or unknown text reads as None.
 */
namespace Zenlavo.Model.Flags
{
    public static class MiscDeductionTypeMethods
    {
        /// <summary>
        /// Any enum value without a case here writes "", the same as None.
        /// </summary>
        public static string MiscDeductionTypeToString(MiscDeductionType miscDeductionType)
        {
            switch (miscDeductionType)
            {
                case MiscDeductionType.None:
                    return "";
                case MiscDeductionType.YouSpecify:
                    return "0";
                case MiscDeductionType.Personal:
                    return "1";
                case MiscDeductionType.AccountsReceivable:
                    return "2";
                case MiscDeductionType.ClearDeductionLine:
                    return "3";
                case MiscDeductionType.ExtraWithholding:
                    return "4";
            }
            return "";
        }

        public static MiscDeductionType StringToMiscDeductionType(string miscDeductionType)
        {
            switch (miscDeductionType)
            {
                case "0":
                    return MiscDeductionType.YouSpecify;
                case "1":
                    return MiscDeductionType.Personal;
                case "2":
                    return MiscDeductionType.AccountsReceivable;
                case "3":
                case "5":
                    return MiscDeductionType.ClearDeductionLine;
                case "4":
                    return MiscDeductionType.ExtraWithholding;
            }
            return MiscDeductionType.None;
        }
    }
}
