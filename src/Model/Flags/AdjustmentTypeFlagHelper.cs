namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Converts between AdjustmentTypeFlag and the one-character [AdjustmentType].[AdjType] code.
    /// Consolidate uses "U", the code item history uses for a consolidation.
    /// </summary>
    public static class AdjustmentTypeFlagHelper
    {
        public static AdjustmentTypeFlag Get(string adjType)
        {
            switch ((adjType ?? "").Trim().ToUpper())
            {
                case "U": return AdjustmentTypeFlag.Consolidate;
                case "C": return AdjustmentTypeFlag.Cost;
                case "Q": return AdjustmentTypeFlag.Quantity;
                case "T": return AdjustmentTypeFlag.Transfer;
                default: return AdjustmentTypeFlag.Unknown;
            }
        }

        public static string GetDatabaseFlag(AdjustmentTypeFlag adjustmentType)
        {
            switch (adjustmentType)
            {
                case AdjustmentTypeFlag.Consolidate: return "U";
                case AdjustmentTypeFlag.Cost: return "C";
                case AdjustmentTypeFlag.Quantity: return "Q";
                case AdjustmentTypeFlag.Transfer: return "T";
                // Unknown writes "", which Get reads back as Unknown.
                default: return "";
            }
        }
    }
}
