using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Helper class to manage inventory type.
    /// </summary>
    public static class InventoryTypeHelper
    {
        /// <summary>
        /// Return the ZENLAVO database Inventory.InvType value: "R", "I" or "S".
        /// </summary>
        /// <param name="invType">InventoryType.Item, InventoryType.Roll, InventoryType.Service</param>
        /// <returns></returns>
        public static string ToInvTypeString(this InventoryType invType)
        {
            // Unknown and unlisted types write "", which ToInvType reads back as Unknown.
            string retVal = "";
            switch (invType)
            {
                case InventoryType.Item:
                    retVal = "I";
                    break;

                case InventoryType.Roll:
                    retVal = "R";
                    break;

                case InventoryType.Service:
                    retVal = "S";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Convert ZENLAVO database Inventory.InvType value: "R", "I" or "S" to Zenlavo.Model.Flags.InventoryType
        /// </summary>
        /// <param name="invType"></param>
        /// <returns></returns>
        public static InventoryType ToInvType(this string invType)
        {
            InventoryType retVal = InventoryType.Unknown;
            // Matching is exact and case-sensitive, so "r" or "R " gives Unknown. A null argument
            // also gives Unknown rather than throwing.
            switch (invType)
            {
                case "I":
                    retVal = InventoryType.Item;
                    break;

                case "R":
                    retVal = InventoryType.Roll;
                    break;

                case "S":
                    retVal = InventoryType.Service;
                    break;
            }
            return retVal;
        }
    }
}
