/*
 * Converts DeductionType to one-letter codes and back, with None stored as the empty string.
 * Unlisted enum values also write "", and unknown letters read as None.
 */
namespace Zenlavo.Model.Flags
{
    public static class DeductionTypeMethods
    {
        public static string DeductionTypeToString(DeductionType deductionType)
        {
            switch (deductionType)
            {
                case DeductionType.None:
                    return "";
                case DeductionType.Standard:
                    return "D";
                case DeductionType.Personal:
                    return "P";
                case DeductionType.StateTax:
                    return "S";
                case DeductionType.StateWithholding:
                    return "W";
            }
            return "";
        }

        /// <summary>
        /// A null argument gives "", the same as None, so once stored the two cannot be told apart.
        /// </summary>
        public static string NullableDeductionTypeToString(DeductionType? deductionType)
        {
            string result = "";
            if (deductionType != null)
                result = DeductionTypeToString((DeductionType)deductionType);
            return result;
        }

        public static DeductionType StringToDeductionType(string deductionType)
        {
            // Upper-casing makes "d" read as Standard; the argument must not be null, since
            // ToUpper is called on it.
            switch (deductionType.ToUpper())
            {
                case "":
                    return DeductionType.None;
                case "D":
                    return DeductionType.Standard;
                case "P":
                    return DeductionType.Personal;
                case "S":
                    return DeductionType.StateTax;
                case "W":
                    return DeductionType.StateWithholding;
            }
            return DeductionType.None;
        }
    }
}
