/*
 * Maps roll history status letters to RollHistoryStatusFlag and back through two
 * GetRollHistoryStatus overloads, chosen by argument type. Each of the nine named flags has its
 * own letter, and both switches list the same pairs, so a named flag survives a round trip.
 * Unknown writes as the empty string, which reads back as Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class RollHistoryStatusHelper
    {
        public static RollHistoryStatusFlag GetRollHistoryStatus(string status)
        {
            // Case is ignored but spaces are not, so " s" is Unknown. A null status throws here.
            switch (status.ToUpper())
            {
                case "N": return RollHistoryStatusFlag.New;
                case "O": return RollHistoryStatusFlag.OnOrder;
                case "R": return RollHistoryStatusFlag.Reserved;
                case "S": return RollHistoryStatusFlag.Sold;
                case "C": return RollHistoryStatusFlag.Cut_Del;
                case "E": return RollHistoryStatusFlag.Costed;
                case "D": return RollHistoryStatusFlag.Adjustment;
                case "J": return RollHistoryStatusFlag.JobCosted;
                case "K": return RollHistoryStatusFlag.Returned;
                default: return RollHistoryStatusFlag.Unknown;
            }
        }

        public static string GetRollHistoryStatus(RollHistoryStatusFlag inFlag)
        {
            switch (inFlag)
            {
                case RollHistoryStatusFlag.New: return "N";
                case RollHistoryStatusFlag.OnOrder: return "O";
                case RollHistoryStatusFlag.Reserved: return "R";
                case RollHistoryStatusFlag.Sold: return "S";
                case RollHistoryStatusFlag.Cut_Del: return "C";
                case RollHistoryStatusFlag.Costed: return "E";
                case RollHistoryStatusFlag.Adjustment: return "D";
                case RollHistoryStatusFlag.JobCosted: return "J";
                case RollHistoryStatusFlag.Returned: return "K";
                default: return "";
            }
        }
    }
}
