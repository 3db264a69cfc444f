/*
 * Maps item history status letters to ItemHistoryStatusFlag and back through two
 * GetItemHistoryStatus overloads, chosen by argument type. Each plain status has one letter and
 * its on-order variant has a separate letter; for example, New is A and NewOnOrder is H. Parsing
 * ignores case, writing produces uppercase, and both switches list the same ten pairs.
 */
namespace Zenlavo.Model.Flags
{
    public static class ItemHistoryStatusHelper
    {
        public static ItemHistoryStatusFlag GetItemHistoryStatus(string status)
        {
            // ToUpper makes "a" equal to "A" but does not trim, so " A" reads as Unknown. A null
            // status throws NullReferenceException here.
            switch (status.ToUpper())
            {
                case "A": return ItemHistoryStatusFlag.New;
                case "H": return ItemHistoryStatusFlag.NewOnOrder;
                case "B": return ItemHistoryStatusFlag.Adjustment;
                case "I": return ItemHistoryStatusFlag.AdjustmentOnOrder;
                case "C": return ItemHistoryStatusFlag.Sold;
                case "J": return ItemHistoryStatusFlag.SoldOnOrder;
                case "D": return ItemHistoryStatusFlag.Returned;
                case "K": return ItemHistoryStatusFlag.ReturnedOnOrder;
                case "E": return ItemHistoryStatusFlag.Costed;
                case "U": return ItemHistoryStatusFlag.Consolidated;
                default: return ItemHistoryStatusFlag.Unknown;
            }
        }

        public static string GetItemHistoryStatus(ItemHistoryStatusFlag inFlag)
        {
            switch (inFlag)
            {
                case ItemHistoryStatusFlag.New: return "A";
                case ItemHistoryStatusFlag.NewOnOrder: return "H";
                case ItemHistoryStatusFlag.Adjustment: return "B";
                case ItemHistoryStatusFlag.AdjustmentOnOrder: return "I";
                case ItemHistoryStatusFlag.Sold: return "C";
                case ItemHistoryStatusFlag.SoldOnOrder: return "J";
                case ItemHistoryStatusFlag.Returned: return "D";
                case ItemHistoryStatusFlag.ReturnedOnOrder: return "K";
                case ItemHistoryStatusFlag.Costed: return "E";
                case ItemHistoryStatusFlag.Consolidated: return "U";
                // Unknown and any unlisted member write as the empty string, which the reading
                // overload turns back into Unknown.
                default: return "";
            }
        }
    }
}
