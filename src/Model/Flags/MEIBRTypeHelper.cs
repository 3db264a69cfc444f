namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Names the month-end inventory balance report sections. The name goes into the query as
    /// @ReportSelection, comes back in each row and is printed in the CSV Description column.
    /// </summary>
    public static class MEIBRTypeHelper
    {
        /// <summary>
        /// UnKnown, and any value without a case, gives an empty string.
        /// </summary>
        public static string MEIBRTypeToString(MEIBRType inValue)
        {
            switch (inValue)
            {
                case MEIBRType.RollInventoryValue:
                    return "Roll Inventory Value";
                case MEIBRType.ItemInventoryValue:
                    return "Item Inventory Value";
                case MEIBRType.CutDeliveredSection:
                    return "Cut/Delivered Section";
                case MEIBRType.RollUncostedSection:
                    return "Roll Uncosted Section";
                case MEIBRType.ItemUncostedSection:
                    return "Item Uncosted Section";
                case MEIBRType.PercentPartialBilled:
                    return "Percent Partial Billed";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads back the names written by MEIBRTypeToString; anything else gives UnKnown.
        /// </summary>
        public static MEIBRType Get(string inValue)
        {
            switch (inValue)
            {
                case "Roll Inventory Value":
                    return MEIBRType.RollInventoryValue;
                case "Item Inventory Value":
                    return MEIBRType.ItemInventoryValue;
                case "Cut/Delivered Section":
                    return MEIBRType.CutDeliveredSection;
                case "Roll Uncosted Section":
                    return MEIBRType.RollUncostedSection;
                case "Item Uncosted Section":
                    return MEIBRType.ItemUncostedSection;
                case "Percent Partial Billed":
                    return MEIBRType.PercentPartialBilled;
                default:
                    return MEIBRType.UnKnown;
            }
        }
    }
}
