namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// The section names of the month-end inventory balance report; the report writes them into
    /// its rows and reads the section back from them.
    /// </summary>
    public static class MEIBRTypeHelper
    {
        public static string MEIBRTypeToString(MEIBRType type)
        {
            switch (type)
            {
                case MEIBRType.RollInventoryValue: return "Roll Inventory Value";
                case MEIBRType.ItemInventoryValue: return "Item Inventory Value";
                case MEIBRType.CutDeliveredSection: return "Cut Delivered";
                case MEIBRType.RollUncostedSection: return "Roll Uncosted";
                case MEIBRType.ItemUncostedSection: return "Item Uncosted";
                case MEIBRType.PercentPartialBilled: return "Percent Partial Billed";
                default: return "";
            }
        }

        public static MEIBRType Get(string value)
        {
            foreach (MEIBRType type in System.Enum.GetValues(typeof(MEIBRType)))
            {
                if (type != MEIBRType.UnKnown && MEIBRTypeToString(type).Equals((value ?? "").Trim(), System.StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }
            return MEIBRType.UnKnown;
        }
    }
}
